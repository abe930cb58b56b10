using jalrofen.numerics;
using ixsavo.model.design.loads;

namespace ixsavo.view.beam.controller
{
    interface IThingOnABeamInteractionController : ITouchableController, ISelectableController
    {
        IThingOnABeam Model { get; }
        // The thing on the beam: the model.
        IThingOnABeam beamModel => Model;
        value_with_units beamLength { get; }
        /// <summary>
        /// This redeclares ITouchableController's onLabelValueChange without a default body. Every
        /// implementer must supply this one, and the base's empty default does not cover it.
        /// </summary>
        void onLabelValueChange();
        ThingOnABeamViewObject viewObject { get; }
        /// <summary>
        /// This takes a bare double with no units, unlike the label's writeToModel.
        /// </summary>
        void writeToModel(double value);
        // Whether the thing is being dragged.
        bool isRubberband { get; }
        // Shows the thing's spring constant again, after it changed.
        void updateDisplayedK(MarkerType markerType);
    }
}
