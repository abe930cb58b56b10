/*
 * The label controller for a thing on the beam. It joins the bindable, selectable label contract
 * to the interaction controller behind the thing and to its marker type, layout, row offset,
 * screen position and style classes. A delegate is called with the controller itself.
 */
using jalrofen.numerics;
using jalrofen.vectors;
using ixsavo.model.design.loads;
using ixsavo.view.beam.controller;
using ixsavo.view.numpad;

namespace ixsavo.view.beam
{
    interface IBeamObjectLabelController : IBeamViewLabelController, ISelectableController
    {
        IThingOnABeamInteractionController viewModelController { get; set; }
        MarkerType MarkerType { get; set; }
        bool hidden { get; set; }
        LabelLayout LabelLayout { get; set; }
        LabelLayout labelLayout { get; set; }
        void setInitialRowOffsetIndex(int row, bool nudgeDirectionUp);
        void updateScreenPosition();
        string styleClass { get; set; }
        string draggableStyleClass { get; set; }
        bool isCommitted { get; }
        Label displayedLabel { get; }
        /// <summary>
        /// Takes the controller as its argument, so one handler can serve many labels.
        /// </summary>
        System.Action<IBeamObjectLabelController> interactionDelegate { get; set; }
        void switchToStaticLabel();
    }
}
