using jalrofen.vectors;

namespace ixsavo.view.beam.loads
{
    // Where a force's touch rectangle stands: its offset along the beam, the way its arrow points, and its height.
    struct load_touch_state
    {
        public axial_offset touch_rectangle_offset_x;
        public bool pointingForward;
        public double scaledArrowHeight;
        public Vector normalVector;
    }
}
