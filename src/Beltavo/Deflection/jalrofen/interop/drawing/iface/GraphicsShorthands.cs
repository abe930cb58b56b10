using System.Linq;
using jalrofen.vectors;

namespace jalrofen.drawing {
    /// <summary>
    /// The short drawing calls the beam view, its labels and icons make, on the IGraphics members.
    /// </summary>
    internal static class GraphicsShorthands {
        extension(IGraphics g) {
            public double width => g.LogicalWidth ?? 0;
        }

        public static void fillRect(this IGraphics g, Vector topLeft, Vector size, Brush brush) => g.FillRectangle(brush, topLeft.x, topLeft.y, size.x, size.y);
        public static void fillRect(this IGraphics g, rectangle rect, color color) => g.FillRectangle(new SolidBrush(color), rect.X, rect.Y, rect.B.x - rect.A.x, rect.B.y - rect.A.y);
        public static void drawRect(this IGraphics g, Vector topLeft, Vector size, Pen pen) => g.DrawRectangle(pen, topLeft.x, topLeft.y, size.x, size.y);
        public static void drawText(this IGraphics g, string text, Font font, Vector topLeft, Pen pen) => g.DrawString(text, font, new SolidBrush(pen.Color), topLeft.x, topLeft.y);

        /// <summary>The size <paramref name="text"/> takes set in <paramref name="font"/>, one line per '\n'.</summary>
        public static Vector layoutText(this IGraphics g, string text, Font font) => measureText(text, font);

        public static Vector measureText(string text, Font font) {
            var size = font?.Size ?? 12;
            var service = jalrofen.drawing.svg.SvgGraphics.normalFontMeasureService;
            var lines = (text ?? "").Split('\n');
            var width = lines.Max(line => service != null ? service.measureWidth(line, size) : line.Length * size * 0.55);
            return new Vector(width, lines.Length * size * 1.2);
        }
    }
}
