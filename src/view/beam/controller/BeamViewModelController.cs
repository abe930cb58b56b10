/*
 * Links the beam view to the design model. It removes a controller's views and forwards
 * construction to the view. It adds a thing to both view and model, or only to the model when its
 * view already exists. It files each thing in the model's set for its kind and takes it out again
 * by reference. Adding runs with the beam controller's layer invalidators taken off and put back
 * afterwards.
 */
using ixsavo.model;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.design.loads.support;
using ixsavo.view.beam.controller;

namespace ixsavo.view.beam.controller
{
    class BeamViewModelController
    {
        BeamView beamView;
        public BeamView view { get => this.beamView; set => this.beamView = value; }

        // The range of the beam the overview has selected (none: null).
        public ixsavo.model.solver.Range selectedRange;

        public void removeLoadFromView(AbstractLoadOrSupportInteractionController loadController)
        {
            // Every view whose controller is this one is removed. Then the selection is cleared
            // and a haptic response is triggered.
            this.view.loadViewList.RemoveAll(view => view.controller == loadController);
            this.view.Selection = null;
            this.view.triggerHapticResponse();
        }

        public void constructViewFromModel(IBeamSetupModel model)
        {
            this.view.constructViewFromModel(model);
        }

        public void addLoadToViewAndModel(IBeamSetupModel model, AbstractLoadOrSupportInteractionController l)
        {
            // BeamInteractionController's invalidator setters also rewire its dirty flags and call
            // valueChanged. Setting both invalidators to null means the adding runs with none, and
            // restoring them re-registers the saved ones.
            var backLayerInvalidator = this.view.controller.invalidateBackLayer;
            this.view.controller.invalidateBackLayer = null;
            var frontLayerInvalidator = this.view.controller.invalidateFrontLayer;
            this.view.controller.invalidateFrontLayer = null;

            // The name is read from the model's constraint, so that must not be null. Every case
            // adds the model the same way.
            switch (l.loadView.controller.Model.constraint.model_name_02)
            {
                case LoadModelNames.SPRING_SUPPORT:
                    addThing(model, l.loadView.controller.Model);
                    break;
                case LoadModelNames.GERBER:
                    addThing(model, l.loadView.controller.Model);
                    break;
                case LoadModelNames.FIXED:
                    addThing(model, l.loadView.controller.Model);
                    break;
                case LoadModelNames.HINGE:
                    addThing(model, l.loadView.controller.Model);
                    break;
                case LoadModelNames.SIMPLE:
                default:
                    addThing(model, l.loadView.controller.Model);
                    break;
            }
            this.view.controller.invalidateFrontLayer = frontLayerInvalidator;
            this.view.controller.invalidateBackLayer = backLayerInvalidator;
        }

        // Makes the view of a new thing, then adds it to the model.
        public void addLoadToViewAndModel(IBeamSetupModel model, IThingOnABeam thing)
        {
            // The beam view makes the new view and returns its controller.
            addLoadToViewAndModel(model, this.view.addLoadView(thing));
        }

        // Adds the thing to the model's set of its kind.
        static void addThing(IBeamSetupModel model, IThingOnABeam thing)
        {
            switch (thing)
            {
                // Point loads, distributed loads and supports each go to their own set. A thing of
                // any other kind is not added.
                case LoadModel load: model.pointLoads.Add(load); break;
                case LoadModelEx load: model.distributedLoads.Add(load); break;
                case ConstraintModel support: model.supports.Add(support); break;
            }
        }

        // Takes the thing off the model's set of its kind (found as itself: its values may have changed since it was put there).
        public static void removeThing(IBeamSetupModel model, IThingOnABeam thing)
        {
            switch (thing)
            {
                // A thing of none of the three kinds is left where it is.
                case LoadModel load: model.pointLoads.RemoveWhere(l => ReferenceEquals(l, load)); break;
                case LoadModelEx load: model.distributedLoads.RemoveWhere(l => ReferenceEquals(l, load)); break;
                case ConstraintModel support: model.supports.RemoveWhere(s => ReferenceEquals(s, support)); break;
            }
        }
    }
}
