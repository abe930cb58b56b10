using jalrofen.drawing;
using jalrofen.vectors;

namespace ixsavo.view.beam
{
    /// <summary>
    /// selected and onLabelValueChange have empty default bodies. A controller that does not
    /// declare them ignores the selection and label changes.
    /// </summary>
    interface ITouchableController : ISelectableController
    {
        /// <summary>Returns the areas that will respond to a mouse down event in this controller's tracking mode,
        /// which is WIDE_HIT_REGION_TOUCH_MODE on iPad or NORMAL_HIT_REGION_TOUCH_MODE on the Mac.</summary>
        /// <remarks>For a load, this typically returns two regions that are buffers from the top and bottom of the arrow,
        /// WIDE_HIT_REGION_TOUCH_MODE means that the buffer stretches far above and below the load as well </remarks>
        rectangle[] getPrimaryHitRegions();
        /// <summary>
        /// Dragging goes through these three members: it begins, updates with each move, then ends.
        /// </summary>
        void beginDraggingState(Vector location, Vector velocity);
        void endDraggingState();
        bool UpdateDrag(Vector location, Vector velocity);
        /// <summary>Whether the controller is the selection of its interaction controller (the diagrams set it on the ruler);
        /// controllers whose view keeps its own selection (the beam's) take no note of it.</summary>
        bool selected { set { } }
        /// <summary>A label's value was changed: loads keep their position labels within the beam; others do nothing.</summary>
        void onLabelValueChange() { }
    }
}
