using jalrofen.drawing;

namespace UIKit
{
    /// <summary>The named colours the home toolbar sets on its edit button.</summary>
    static class UIColor
    {
        public static readonly color White = colors.White;
    }
}
