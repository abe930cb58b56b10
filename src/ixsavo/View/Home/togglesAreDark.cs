using jalrofen.app;
using jalrofen.drawing;

namespace jalrofen.core.config
{
    // Whether the screens are drawn in the dark scheme.
    static class togglesAreDark
    {
        public static bool value { get; set; }
    }
}
