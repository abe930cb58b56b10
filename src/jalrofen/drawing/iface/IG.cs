namespace jalrofen.drawing {
    /// <summary>
    /// The platform's graphics service: the font families the drawing uses.
    /// </summary>
    internal interface IG {
        /// <summary>
        /// Family names for regular and bold text.
        /// </summary>
        string FontFamily { get; }
        string FontFamilyBold { get; }
    }
}
