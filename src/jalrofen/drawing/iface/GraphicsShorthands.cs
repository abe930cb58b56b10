using System;
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.vectors;

namespace jalrofen.drawing {
    /// <summary>
    /// The short drawing calls the beam view, its labels and icons make, on the IGraphics members.
    /// </summary>
    internal static class GraphicsShorthands {
        // What the icon calls keep per graphics: the pen they draw with and the circle being drawn.
        class icon_state {
            public Pen pen = new Pen(colors.Black, 1);
            public bool fill;
            public int clips;
            public GraphicsPath circle;
            public Pen circlePen;
            public color fillColor;
            public double stroke = 1;
        }
        /// <summary>
        /// Keyed by graphics reference, and an entry lives only as long as its graphics is
        /// reachable, so no cleanup call is needed.
        /// </summary>
        static readonly ConditionalWeakTable<IGraphics, icon_state> iconStates = new ConditionalWeakTable<IGraphics, icon_state>();
        /// <summary>
        /// The first call for a graphics creates fresh state: a black pen of width 1, no fill,
        /// stroke 1 and no clips.
        /// </summary>
        static icon_state state(IGraphics g) => iconStates.GetOrCreateValue(g);

        extension(IGraphics g) {
            // A graphics without a logical size reports width 0.
            public double width => g.LogicalWidth ?? 0;
            // The object text is drawn onto directly (NativeDrawing): the graphics itself.
            public object nativeObject => g;
            public color penColor => state(g).pen.Color;
            // The graphics state helper the beam view draws through.
            public IG IG => new graphics_IG(g);
        }

        // The pen and the fill of what the beam's buttons draw next.
        public static void setPen(this IGraphics g, Pen pen) => state(g).pen = pen;
        public static void setBrush(this IGraphics g, bool fill) => state(g).fill = fill;
        public static void DrawPath(this IGraphics g, global::ixsavo.view.beam.Path path) {
            var s = state(g);
            // The fill, in the pen's colour, goes down before the outline, so the outline stays on
            // top.
            if (s.fill) g.FillPath(new SolidBrush(s.pen.Color), path.toGraphicsPath());
            g.DrawPath(s.pen, path.toGraphicsPath());
        }
        public static void draw(this IGraphics g, global::ixsavo.view.beam.Path path) => g.DrawPath(path);
        public static void fillPath(this IGraphics g, global::ixsavo.view.beam.Path[] paths, color? color) {
            // A null colour falls back to the current pen colour, and each path is filled on its
            // own.
            foreach (var path in paths) g.FillPath(new SolidBrush(color ?? state(g).pen.Color), path.toGraphicsPath());
        }
        public static void line(this IGraphics g, global::ixsavo.view.beam.PLine line, color color) => g.DrawLine(new Pen(color, 1), line.x1, line.y1, line.x2, line.y2);
        /// <summary>
        /// These are the full logical area from the origin, not the active clip; they are 0 by 0
        /// without a logical size.
        /// </summary>
        public static rectangle getClipBounds(this IGraphics g) => new rectangle(0, 0, g.LogicalWidth ?? 0, g.LogicalHeight ?? 0);
        // Clips to the region until ResetClip.
        public static void pushClip(this IGraphics g, rectangle region) { g.BeginClip(region); state(g).clips++; }
        /// <summary>
        /// Only clips opened through pushClip are counted, so clips from beginClip are left open.
        /// </summary>
        public static void ResetClip(this IGraphics g) { var s = state(g); for (; s.clips > 0; s.clips--) g.EndClip(); }
        public static void beginClip(this IGraphics g, rectangle rect) => g.BeginClip(rect);
        public static void endClip(this IGraphics g) => g.EndClip();
        // The load views' transform block: store, back to the stored transform (restore), end the stretch (drawn
        // through a StretchyGraphics, it leaves nothing to undo on the graphics).
        public static void store(this IGraphics g) => g.StoreTransform();
        public static void restore(this IGraphics g) => g.ResetTransform();
        public static void undoStretch(this IGraphics g) { }

        // Draws what follows with its origin at <paramref name="origin"/> (an icon of <paramref name="size"/> at 1:1), until undoLineScale.
        public static void setLineScale(this IGraphics g, Vector origin, Vector size) { g.StoreTransform(); g.TranslateTransform(origin.x, origin.y); }
        public static void undoLineScale(this IGraphics g) => g.ResetTransform();
        /// <summary>
        /// The pen is replaced by a copy, so a Pen the caller gave to setPen keeps its own colour.
        /// </summary>
        public static void setPenColor(this IGraphics g, color color) { var s = state(g); s.pen = new Pen(s.pen) { Color = color }; }
        public static void drawlineBetter(this IGraphics g, Vector a, Vector b) => g.DrawLine(state(g).pen, a.x, a.y, b.x, b.y);
        public static void drawRectA(this IGraphics g, Vector topLeft, Vector size) => g.DrawRectangle(state(g).pen, topLeft.x, topLeft.y, size.x, size.y);
        // Starts a circle about (x, y); closeCircle closes its outline and strokes it.
        public static void drawCircle(this IGraphics g, double x, double y, double radius, Pen pen) {
            var s = state(g);
            // A second drawCircle before closeCircle replaces the open circle, which is then never
            // drawn.
            s.circle = new GraphicsPath();
            s.circlePen = pen;
            // 24 points, one every 15 degrees. For example, i = 6 gives (x, y + radius).
            const int segments = 24;
            s.circle.AddLines(Enumerable.Range(0, segments).Select(i => new point(x + radius * Math.Cos(2 * Math.PI * i / segments), y + radius * Math.Sin(2 * Math.PI * i / segments))).ToArray());
        }
        public static void closeCircle(this IGraphics g) {
            var s = state(g);
            // With no open circle, this draws nothing.
            if (s.circle == null) return;
            s.circle.CloseFigure();
            g.DrawPath(s.circlePen, s.circle);
            // Cleared so that a repeated closeCircle draws nothing more.
            s.circle = null;
        }
        // Text drawn straight onto the native object: the graphics' state is kept from storeTransform to resetTransform.
        public static void storeTransform(this IGraphics g) => g.StoreTransform();
        public static void resetTransform(this IGraphics g) => g.ResetTransform();
        // Runs <paramref name="draw"/> with the pen in <paramref name="color"/> at <paramref name="alpha"/> (0-255), then restores the pen.
        public static void withColor(this IGraphics g, color color, int alpha, Action draw) {
            var s = state(g);
            var before = s.pen;
            // This works on a copy, so the saved pen object itself is never changed.
            s.pen = new Pen(before) { Color = color.FromArgb(alpha, color) };
            // The finally block puts the pen back even when draw throws. Nested calls restore in
            // reverse order.
            try { draw(); } finally { s.pen = before; }
        }

        // A portable view's paint (APortableView): its state stored around what it draws; the fill of a rectangle over it all.
        public static void saveState(this IGraphics g) => g.StoreTransform();
        public static void restoreState(this IGraphics g) => g.ResetTransform();
        public static void save(this IGraphics g, Action draw) { g.StoreTransform(); draw(); g.ResetTransform(); }
        // Stored with saveState, the graphics has no clip or transform of the view's to undo: both leave it as it is.
        public static void resetClip(this IGraphics g) { }
        public static void resetToContextState(this IGraphics g) { }
        /// <summary>
        /// Returns g for chaining. This colour, not the pen's, is used by fillRect, drawChars, the
        /// rounded rectangles and the stroke-width line.
        /// </summary>
        public static IGraphics setColor(this IGraphics g, color color) { state(g).fillColor = color; return g; }
        /// <summary>
        /// Before any setColor, the colour is the default value of color.
        /// </summary>
        public static void fillRect(this IGraphics g, rectangle rect) => g.fillRect(rect, state(g).fillColor);
        public static rectangle getBounds(this IGraphics g) => g.getClipBounds();

        // The home screen's new-design card: a line or rectangle in a colour; text, rounded rectangles and lines in the colour set,
        // outlines and lines at the width setStroke sets.
        public static void drawLine(this IGraphics g, color color, point a, point b) => g.DrawLine(new Pen(color, 1), a.x, a.y, b.x, b.y);
        /// <summary>
        /// b is the opposite corner, so the size is b minus a. For example, a = (10, 20) and b =
        /// (50, 30) fill 40 by 10.
        /// </summary>
        public static IGraphics fillRect_Rgb(this IGraphics g, color color, point a, point b) { g.FillRectangle(new SolidBrush(color), a.x, a.y, b.x - a.x, b.y - a.y); return g; }
        /// <summary>
        /// The font has an empty family name and size 13, and the text takes the setColor colour.
        /// </summary>
        public static void drawChars(this IGraphics g, string text, num x, num y, AlignmentInfo alignment) => g.DrawString(text, new Font("", 13), new SolidBrush(state(g).fillColor), x, y, alignment.horizontalAlignment, alignment.verticalAlignment);
        public static IGraphics setStroke(this IGraphics g, double width) { state(g).stroke = width; return g; }
        /// <summary>
        /// Only corner.x is used, as the corner radius.
        /// </summary>
        public static IGraphics fillRoundRect(this IGraphics g, point a, point b, point corner) { g.FillRoundedRectangle(new SolidBrush(state(g).fillColor), a.x, a.y, b.x - a.x, b.y - a.y, corner.x); return g; }
        /// <summary>
        /// The outline uses the setColor colour at the width setStroke set, which is 1 until it is
        /// set.
        /// </summary>
        public static IGraphics drawRoundRect(this IGraphics g, point a, point b, point corner) { var s = state(g); g.DrawRoundedRectangle(new Pen(s.fillColor, s.stroke), a.x, a.y, b.x - a.x, b.y - a.y, corner.x); return g; }
        public static IGraphics drawLine(this IGraphics g, point a, point b) { var s = state(g); g.DrawLine(new Pen(s.fillColor, s.stroke), a.x, a.y, b.x, b.y); return g; }

        public static void fillRect(this IGraphics g, Vector topLeft, Vector size, Brush brush) => g.FillRectangle(brush, topLeft.x, topLeft.y, size.x, size.y);
        /// <summary>
        /// The width and height come from corner B minus corner A.
        /// </summary>
        public static void fillRect(this IGraphics g, rectangle rect, color color) => g.FillRectangle(new SolidBrush(color), rect.X, rect.Y, rect.B.x - rect.A.x, rect.B.y - rect.A.y);
        public static void drawLine(this IGraphics g, Vector a, Vector b, Pen pen) => g.DrawLine(pen, a.x, a.y, b.x, b.y);
        public static void drawRect(this IGraphics g, Vector topLeft, Vector size, Pen pen) => g.DrawRectangle(pen, topLeft.x, topLeft.y, size.x, size.y);
        public static void drawRect(this IGraphics g, double x, double y, double width, double height, Pen pen) => g.DrawRectangle(pen, x, y, width, height);
        public static void drawText(this IGraphics g, string text, Font font, Vector topLeft, Pen pen) => g.DrawString(text, font, new SolidBrush(pen.Color), topLeft.x, topLeft.y);

        public static Vector toVector(this size s) => new Vector(s.Width, s.Height);

        /// <summary>The size <paramref name="text"/> takes set in <paramref name="font"/>, one line per '\n'.</summary>
        public static Vector layoutText(this IGraphics g, string text, Font font) => measureText(text, font);

        public static Vector measureText(string text, Font font) {
            // A missing font measures at size 12.
            var size = font?.Size ?? 12;
            var service = jalrofen.drawing.svg.SvgGraphics.normalFontMeasureService;
            var lines = (text ?? "").Split('\n');
            // Without a measure service, each character counts as 0.55 of the size: "abcd" at 12
            // gives 26.4. Null text is one empty line of width 0.
            var width = lines.Max(line => service != null ? service.measureWidth(line, size) : line.Length * size * 0.55);
            // Each line is 1.2 times the size high: two lines at size 10 give 24.
            return new Vector(width, lines.Length * size * 1.2);
        }
    }
}
