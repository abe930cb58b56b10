using jalrofen.config;

namespace ixsavo.view
{
    /// <summary>The styles the design screen's cards put on their parts: an editable label, a primary control.</summary>
    static class StyleApplier
    {
        public static stylesheet editable => new stylesheet { ForegroundColor = jalrofen.drawing.colors.Black };
        public static stylesheet primary => new stylesheet { ForegroundColor = jalrofen.drawing.colors.DodgerBlue };
    }
}
