namespace ixsavo.view.beam.loads
{
    // A place along the beam, counted from its start or from its end.
    struct axial_offset
    {
        public axial_orientation axialOrientation;
        public double value;
    }
}
