using System;
using System.IO;
using System.Linq;
using beamer;
using jalrofen.view;

namespace jalrofen.drawing
{
    static class ImageConstants
    {
        /// <summary>The home toolbar's icons, as glyphs of the icon font: settings, help, new frame.</summary>
        public const string settings18 = "\uf013", help18 = "\uf059", new_frame_blue = "\uf0fe";

        /// <summary>An open eye (visible) and a struck-through one (hidden).</summary>
        public static readonly UIImage eye = new UIImage((g, r, c) => drawEye(g, r, c, false), colors.Black);
        public static readonly UIImage eyeLine = new UIImage((g, r, c) => drawEye(g, r, c, true), colors.Black);

        static void drawEye(IGraphics g, rectangle r, color c, bool struck)
        {
            var pen = new Pen(c, 1);
            g.DrawEllipse(pen, r.x, r.y + r.height * 0.25, r.width, r.height * 0.5);
            g.FillEllipse(new SolidBrush(c), r.x + r.width * 0.35, r.y + r.height * 0.35, r.width * 0.3, r.height * 0.3);
            if (struck) g.DrawLine(pen, r.x, r.y + r.height, r.x + r.width, r.y);
        }
    }
}
