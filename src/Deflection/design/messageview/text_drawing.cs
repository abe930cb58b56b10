using jalrofen.drawing;

namespace jalrofen.type
{
    static class text_drawing
    {
        /// <summary>Draws the text in the rectangle, placed as the alignments say; with wrap it breaks into lines within the rectangle.</summary>
        public static void drawText(this IGraphics g, string text, color color, Font font, rectangle rect, text_align horizontal, text_align vertical, bool wrap)
        {
            var brush = new SolidBrush(color);
            if (wrap)
            {
                g.DrawString(text, font, brush, rect.X, rect.Y, rect.Width, rect.Height);
                return;
            }
            var x = rect.X + rect.Width * (int)horizontal / 2;
            var y = rect.Y + rect.Height * (int)vertical / 2;
            g.DrawString(text, font, brush, x, y, (HorizontalAlignment)horizontal, (VerticalAlignment)vertical);
        }

        public static void drawImage(this IGraphics g, rectangle destination, Bitmap image) => g.DrawImage(image, destination);
    }
}
