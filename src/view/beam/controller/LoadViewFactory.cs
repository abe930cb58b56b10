/*
 * Picks a new interaction controller (controllerFor) and a new load view (viewFor) for a thing on
 * the beam, by comparing the thing's type with the LoadModelNames constants. Both switches name
 * the same seven types. A type that gets its own case in one switch needs the matching case in the
 * other. Any other type, unknown ones included, gets SimpleLoadInterationController and
 * SimpleSupportView instead of an error.
 */
using ixsavo.controllers;
using ixsavo.model.design.loads;
using ixsavo.view.beam.loads;

namespace ixsavo.view.beam.controller
{
    // The controller and the view of a thing on the beam, by its kind.
    internal static class LoadViewFactory
    {
        /// <summary>
        /// thing must not be null, because its type is read before any case is chosen.
        /// </summary>
        public static AbstractLoadOrSupportInteractionController controllerFor(IThingOnABeam thing)
        {
            switch (thing.type)
            {
                case LoadModelNames.FIXED: return new FixedInteractionController();
                case LoadModelNames.HINGE: return new HingeSupportInteractionController();
                case LoadModelNames.SPRING_SUPPORT: return new SpringInteractionController();
                case LoadModelNames.GERBER: return new GerberInteractionController();
                case LoadModelNames.FORCE: return new ForceInteractionController();
                case LoadModelNames.MOMENT: return new BendingMomentInteractionController();
                case LoadModelNames.DISTRIBUTED_FORCE: return new DistributedForceInteractionController();
                default: return new SimpleLoadInterationController();
            }
        }

        public static LoadView viewFor(IThingOnABeam thing)
        {
            switch (thing.type)
            {
                case LoadModelNames.FIXED: return new FixedSupportView();
                case LoadModelNames.HINGE: return new HingeSupportView();
                case LoadModelNames.SPRING_SUPPORT: return new SpringSupportView();
                case LoadModelNames.GERBER: return new GerberSupportView();
                case LoadModelNames.FORCE: return new ForceView();
                case LoadModelNames.MOMENT: return new MomentView();
                case LoadModelNames.DISTRIBUTED_FORCE: return new DistributedForceView();
                default: return new SimpleSupportView();
            }
        }
    }
}
