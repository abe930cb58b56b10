namespace ixsavo.view.home
{
    // The sizes the home screen's cards are laid out by: the beam sketch on a card, a card's height over its width,
    // the height of a new-design card's title bar.
    static class CardMetrics
    {
        public const double beamWidth = 308;
        public const double beamHeight = 180;
        // A design card is as wide as its beam sketch.
        public const double width = beamWidth;
        public const double cardAspectRatio = 1.3333;
        public const double titleBarHeight = 36;
    }
}
