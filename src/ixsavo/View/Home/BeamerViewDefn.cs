namespace ixsavo.view.home
{
    // The sizes the home screen is laid out by: the beam sketch on a card, a card's height over its width and its size,
    // the height of a new-design card's title bar, of the toolbar and of the new-design strip.
    static class BeamerViewDefn
    {
        public const double beamWidth = 308;
        public const double beamHeight = 180;
        // A design card is as wide as its beam sketch.
        public const double width = beamWidth;
        public const double cardAspectRatio = 1.3333;
        public const double titleBarHeight = 36;
        public const double cardHeight = width * cardAspectRatio;
        public static (double width, double height) cardSize => (width, cardHeight);
        public const double toolbarHeight = 52;
        public const double createNewModelViewHeightMobile = 220;
        public const double createNewModelViewHeightDesktop = 300;
    }
}
