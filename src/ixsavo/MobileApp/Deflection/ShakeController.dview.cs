using jalrofen.drawing;

namespace ixsavo.view.design.editor
{
    partial class ShakeController
    {
        /// <summary>The frame of the screen the shake's alert shows over (DesignView lays it out).</summary>
        public rectangle frame { get; private set; }

        public void layout(rectangle frame) => this.frame = frame;
    }
}
