namespace ixsavo.view.beam.loads
{
    // The sizes the force and support views draw and take touches with, in screen units.
    static class jalrofen_view_settings
    {
        public const double forceMagnitudeArrowHeight = 30;
        public const double supportMagnitudeArrowHeight = 20;
        public const double forceMagnitudeDisplayScale = 1;
        // How far a force's touch rectangle reaches beyond its arrow, along and across the beam.
        public const double forceXTouchRectangleMargin = 6;
        public const double forceYTouchRectangleMargin = 6;
    }
}
