using jalrofen.drawing;

namespace ixsavo.view.home
{
    // The colours a design card's beam sketch is drawn in: white on black.
    static class beamColors
    {
        public static color foreground => colors.White;
        public static color black => colors.Black;
    }
}
