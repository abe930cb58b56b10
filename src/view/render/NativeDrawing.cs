using jalrofen.drawing;

namespace ixsavo.view.render
{
    // Text drawn straight onto a graphics' native object, in the colour its withColor block set.
    internal static class NativeDrawing
    {
        public static void drawStringAtPoint(string text, point at, object nativeObject)
        {
            var g = (IGraphics)nativeObject;
            g.DrawString(text, new Font(jalrofen.app.Platform.Current?.IG?.FontFamily, 9), new SolidBrush(g.penColor), at.X, at.Y);
        }

        public static void drawStringAtPoint(string text, System.Drawing.PointF at, object nativeObject) => drawStringAtPoint(text, new point(at.X, at.Y), nativeObject);
    }
}
