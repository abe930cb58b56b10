namespace jalrofen.drawing
{
    // A colour as the home screen's cards give it: sRGB components and alpha from 0 to 1, drawn as a color.
    internal struct sRGB
    {
        readonly color value;

        /// <summary>
        /// Components from 0 to 1, while withAlpha takes 0 to 255: alpha 1.0 here matches 255
        /// there.
        /// </summary>
        public sRGB(double r, double g, double b, double a) { value = new color(r, g, b, a); }

        sRGB(color value) { this.value = value; }

        public static sRGB white => new sRGB(colors.White);
        public static sRGB black => new sRGB(colors.Black);
        public static sRGB DarkGray => new sRGB(colors.DarkGray);

        // The theme gives its colours as colours already.
        public static color colorFromHex(color hex) => hex;

        // The colour with an alpha from 0 to 255.
        public sRGB withAlpha(int alpha) => new sRGB(color.FromArgb(alpha, value));

        /// <summary>
        /// Lets an sRGB go wherever a color is asked for.
        /// </summary>
        public static implicit operator color(sRGB c) => c.value;
    }
}
