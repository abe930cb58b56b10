/*
 * A plain record of a font's family, size, style and file name. fontName and fontSize read the
 * same fields as FontFamily and Size, so the two spellings always agree.
 */
using System.Runtime.CompilerServices;

namespace jalrofen.drawing {
    internal class Font {
        public double Size;
        public string FontFamily;

        public string fontName { [MethodImpl(MethodImplOptions.NoInlining)] get { return FontFamily; } }
        public double fontSize { [MethodImpl(MethodImplOptions.NoInlining)] get { return Size; } }
        public FontStyle fontStyle;
        public string fileName;


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Font(string fontfamily, double size, FontStyle fontStyle, string fileName) {
            this.FontFamily = fontfamily;
            Size = size;
            this.fontStyle = fontStyle;
            this.fileName = fileName;
        }

        /// <summary>
        /// Leaves fileName null and the style Regular.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Font(string fontfamily, double size) {
            this.FontFamily = fontfamily;
            Size = size;
            this.fileName = null;
            this.fontStyle = FontStyle.Regular;
        }

        /// <summary>The font of this family and size, bold or regular.</summary>
        public static Font Cached(string fontfamily, double size, bool bold) {
            // Builds a new Font on every call and stores nothing, so two calls with the same
            // arguments return two different objects.
            return new Font(fontfamily, size, bold ? FontStyle.Bold : FontStyle.Regular, null);
        }

        /// <summary>
        /// Copies all four fields from font; a null font throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Font(Font font) {
            this.FontFamily = font.FontFamily;
            this.Size = font.Size;
            this.fileName = font.fileName;
            this.fontStyle = font.fontStyle;
        }
    }
}
