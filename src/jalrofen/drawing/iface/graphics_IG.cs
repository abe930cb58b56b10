using System;

namespace jalrofen.drawing {
    /// <summary>
    /// The graphics service bound to one graphics: the platform's fonts, and the graphics state the beam view
    /// saves and clips through.
    /// </summary>
    internal class graphics_IG : IG {
        public readonly IGraphics g;

        public graphics_IG(IGraphics g) {
            this.g = g;
        }

        /// <summary>
        /// Both fonts come from the current platform's service. Each is null when no platform or
        /// service is set.
        /// </summary>
        public string FontFamily => jalrofen.app.Platform.Current?.IG?.FontFamily;
        public string FontFamilyBold => jalrofen.app.Platform.Current?.IG?.FontFamilyBold;
    }
}
