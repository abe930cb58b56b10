/*
 * Forwards every drawing call to an inner graphics after moving its coordinates: each point is
 * read as an offset from the stretch's origin, then stretched along the stretch's direction.
 * Points, line ends, paths and rectangle corners are mapped one by one. Text, images, ellipses,
 * rounded rectangles and clips are placed at a mapped corner, with a size taken from two mapped
 * corners. Transform, logical-size and path-state calls pass straight through.
 */
using System.Linq;
using jalrofen.drawing;
using jalrofen.vectors;

namespace beamer.common.render
{
    /// <summary>
    /// Draws onto another graphics with every point placed relative to the stretch's origin and stretched
    /// by it: how a load icon is drawn at its place on the beam, grown while it is dragged.
    /// </summary>
    internal class StretchyGraphics : IGraphics
    {
        /// <summary>
        /// The graphics that receives every call; Dispose here does nothing, so it stays usable
        /// after this wrapper is disposed.
        /// </summary>
        readonly IGraphics g;
        readonly StretchMath stretch;
        /// <summary>
        /// Copied from the stretch so map can add it to each local coordinate before stretching.
        /// </summary>
        readonly Vector origin;

        public StretchyGraphics(IGraphics g, StretchMath stretch)
        {
            this.g = g;
            this.stretch = stretch;
            this.origin = stretch.origin;
        }

        /// <summary>
        /// Example: origin (10,20), direction (0,1), factor 2: map(3,4) starts at (13,24), lies 4
        /// along the direction, and becomes (13,28), so only local y doubles.
        /// </summary>
        Vector map(double x, double y) => stretch.apply(origin + new Vector(x, y));
        point mapPoint(double x, double y) { var p = map(x, y); return new point(p.x, p.y); }
        /// <summary>
        /// Five points, the last repeating the first, so a polyline closes the outline; mapping
        /// each corner keeps the exact stretched shape.
        /// </summary>
        point[] corners(double x, double y, double w, double h) => new[] { mapPoint(x, y), mapPoint(x + w, y), mapPoint(x + w, y + h), mapPoint(x, y + h), mapPoint(x, y) };
        IGraphicsPath mapPath(IGraphicsPath path)
        {
            // Only a GraphicsPath can be read point by point; any other path passes through
            // unmapped.
            if (!(path is GraphicsPath gp)) return path;
            // The copy is rebuilt as straight lines through the mapped points, keeping the fill
            // mode and whether the figure was closed.
            var mapped = new GraphicsPath { FillMode = gp.FillMode };
            mapped.AddLines(gp.points.Select(p => mapPoint(p.X, p.Y)).ToArray());
            if (gp.isClosed) mapped.CloseFigure();
            return mapped;
        }
        /// <summary>
        /// A size in output units: mapped far corner minus mapped near corner. With the example
        /// above, box(0,0,2,3) is (12,26) minus (10,20), giving (2,6).
        /// </summary>
        Vector box(double x, double y, double w, double h) => map(x + w, y + h) - map(x, y);

        public int? LogicalWidth => g.LogicalWidth;
        public int? LogicalHeight => g.LogicalHeight;
        public double? LogicalScale => g.LogicalScale;
        public void setLogicalDimensions(double width, double height, double scale) => g.setLogicalDimensions(width, height, scale);

        /// <summary>
        /// Text is anchored at its mapped position; the glyphs themselves are not stretched.
        /// </summary>
        public void DrawString(string text, Font font, Brush brush, double x, double y) { var p = map(x, y); g.DrawString(text, font, brush, p.x, p.y); }
        public void DrawString(string text, Font font, Brush brush, double x, double y, double width, double height) { var p = map(x, y); var s = box(x, y, width, height); g.DrawString(text, font, brush, p.x, p.y, s.x, s.y); }
        public void DrawString(string text, Font font, Brush brush, double x, double y, HorizontalAlignment horizontal, VerticalAlignment vertical) { var p = map(x, y); g.DrawString(text, font, brush, p.x, p.y, horizontal, vertical); }
        /// <summary>
        /// The source rectangle is used as is; only the destination is mapped, to a mapped corner
        /// plus a box size.
        /// </summary>
        public void DrawImage(Bitmap underlying, rectangle destination, rectangle source, GraphicsUnit graphicsUnit) { var p = map(destination.X, destination.Y); var s = box(destination.X, destination.Y, destination.Width, destination.Height); g.DrawImage(underlying, new rectangle(p.x, p.y, s.x, s.y), source, graphicsUnit); }
        public void DrawImage(Bitmap src, rectangle destination) { var p = map(destination.X, destination.Y); var s = box(destination.X, destination.Y, destination.Width, destination.Height); g.DrawImage(src, new rectangle(p.x, p.y, s.x, s.y)); }

        /// <summary>
        /// Transforms are passed on untouched; the stretch is not applied to their arguments.
        /// </summary>
        public void StoreTransform() => g.StoreTransform();
        public void ResetTransform() => g.ResetTransform();
        public void TranslateTransform(double translateX, double translateY) => g.TranslateTransform(translateX, translateY);
        public void Shear(double shearX, double shearY) => g.Shear(shearX, shearY);
        public void ScaleTransform(double scaleX, double scaleY) => g.ScaleTransform(scaleX, scaleY);
        public void RotateTransform(double clockwiseRadians) => g.RotateTransform(clockwiseRadians);

        public void DrawLine(Pen pen, double x1, double y1, double x2, double y2) { var a = map(x1, y1); var b = map(x2, y2); g.DrawLine(pen, a.x, a.y, b.x, b.y); }
        public void DrawLines(Pen pen, point[] pts) => g.DrawLines(pen, pts.Select(p => mapPoint(p.X, p.Y)).ToArray());
        public void DrawPath(Pen pen, IGraphicsPath path) => g.DrawPath(pen, mapPath(path));
        public void FillPath(Brush brush, IGraphicsPath path) => g.FillPath(brush, mapPath(path));
        public void FillDrawPath(Brush fill, Pen pen, IGraphicsPath path) => g.FillDrawPath(fill, pen, mapPath(path));
        /// <summary>
        /// Drawn as a closed five-point polyline so a stretched rectangle keeps its mapped corners.
        /// </summary>
        public void DrawRectangle(Pen pen, double x, double y, double width, double height) => g.DrawLines(pen, corners(x, y, width, height));
        public void FillRectangle(Brush brush, double x, double y, double width, double height) { var path = new GraphicsPath(); path.AddLines(corners(x, y, width, height)); path.CloseFigure(); g.FillPath(brush, path); }
        /// <summary>
        /// Rounded rectangles and ellipses use the mapped corner and box size; the corner radius is
        /// passed unscaled.
        /// </summary>
        public void DrawRoundedRectangle(Pen pen, double x, double y, double width, double height, double radius) { var p = map(x, y); var s = box(x, y, width, height); g.DrawRoundedRectangle(pen, p.x, p.y, s.x, s.y, radius); }
        public void FillRoundedRectangle(Brush brush, double x, double y, double width, double height, double radius) { var p = map(x, y); var s = box(x, y, width, height); g.FillRoundedRectangle(brush, p.x, p.y, s.x, s.y, radius); }
        public void DrawEllipse(Pen pen, double x, double y, double width, double height) { var p = map(x, y); var s = box(x, y, width, height); g.DrawEllipse(pen, p.x, p.y, s.x, s.y); }
        public void FillEllipse(Brush brush, double x, double y, double width, double height) { var p = map(x, y); var s = box(x, y, width, height); g.FillEllipse(brush, p.x, p.y, s.x, s.y); }
        /// <summary>
        /// Only x and y are mapped; radius and angles are passed unchanged.
        /// </summary>
        public void DrawArc(Pen pen, double x, double y, double radius, double startRadians, double deltaRadians, bool counterClockwise) { var p = map(x, y); g.DrawArc(pen, p.x, p.y, radius, startRadians, deltaRadians, counterClockwise); }
        public void Stroke(Pen pen) => g.Stroke(pen);

        /// <summary>
        /// The clip rectangle is mapped like a drawn rectangle, so clipping matches what is drawn.
        /// </summary>
        public void BeginClip(rectangle rect) { var p = map(rect.X, rect.Y); var s = box(rect.X, rect.Y, rect.Width, rect.Height); g.BeginClip(new rectangle(p.x, p.y, s.x, s.y)); }
        public void EndClip() => g.EndClip();
        /// <summary>
        /// The mask is built against this wrapper, not the argument the inner graphics supplies,
        /// and its path is then mapped like any other.
        /// </summary>
        public void beginMask(System.Func<IGraphics, IGraphicsPath> mask) => g.beginMask(_ => mapPath(mask(this)));
        public void endMask() => g.endMask();
        public void ApplyBlur(double? blurRadius, double? saturationDeltaFactor) => g.ApplyBlur(blurRadius, saturationDeltaFactor);
        public void beginPath() => g.beginPath();
        /// <summary>
        /// Path building maps each point; begin, close and stroke carry no coordinates and pass
        /// through.
        /// </summary>
        public void moveTo(double x, double y) { var p = map(x, y); g.moveTo(p.x, p.y); }
        public void lineTo(double x, double y) { var p = map(x, y); g.lineTo(p.x, p.y); }
        public void closePath() => g.closePath();
        public void stroke(Brush brush) => g.stroke(brush);
        public void Dispose() { }
    }
}
