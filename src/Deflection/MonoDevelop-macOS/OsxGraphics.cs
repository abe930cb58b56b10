/*
 * Carries out the drawing calls on macOS by forwarding them to the CoreGraphics context that is
 * current when the object is created. Each shape call sets the pen or fill color on the context,
 * builds a fresh native path and paints it, so settings such as line width stay on the context
 * between calls. StoreTransform, BeginClip and beginMask save the whole graphics state, and
 * ResetTransform, EndClip and endMask restore it, so these calls must pair in nesting order. Text
 * goes through AppKit string drawing with attributes built from the font and brush.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using AppKit;
using CoreGraphics;
using Foundation;
using CoreAnimation;
using jalrofen.vectors;
using AppKit;
using jalrofen.numerics;

namespace jalrofen.drawing
{
    internal class OsxGraphics : IGraphics
    {
        /// <summary>
        /// Taken from the current NSGraphicsContext in the constructor; every call draws into it.
        /// </summary>
        public CGContext NativeGraphics;
        internal CGLayer NativeLayer;
        byte[] data;
        public int? LogicalWidth { [MethodImpl(MethodImplOptions.NoInlining)]
get; [MethodImpl(MethodImplOptions.NoInlining)]
private set; }
        public int? LogicalHeight { [MethodImpl(MethodImplOptions.NoInlining)]
get; [MethodImpl(MethodImplOptions.NoInlining)]
private set; }
        public double? LogicalScale { [MethodImpl(MethodImplOptions.NoInlining)]
get; [MethodImpl(MethodImplOptions.NoInlining)]
private set; }
        public Bitmap sourceBitmap { [MethodImpl(MethodImplOptions.NoInlining)]
set
            {
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void DrawString(string text, Font font, Brush brush, double x, double y)
        {
            // Draws at a point, without wrapping.
            new NSString(text).DrawString(new CGPoint(x, y), attributesFor(font, brush));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void DrawString(string text, Font font, Brush brush, double x, double y, double width, double height)
        {
            // Drawing into a rectangle lets AppKit wrap the text within width and height.
            new NSString(text).DrawString(new CGRect(x, y, width, height), attributesFor(font, brush));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void DrawString(string text, Font font, Brush brush, double x, double y, HorizontalAlignment horizontal, VerticalAlignment vertical)
        {
            var attributes = attributesFor(font, brush);
            // Measures once to shift the origin, e.g. a 40×12 string centered both ways is drawn
            // from (x − 20, y − 6).
            var size = new NSString(text).StringSize(attributes);
            var dx = horizontal == HorizontalAlignment.Left ? 0 : horizontal == HorizontalAlignment.Center ? -size.Width / 2 : -size.Width;
            var dy = vertical == VerticalAlignment.Above ? 0 : vertical == VerticalAlignment.Center ? -size.Height / 2 : -size.Height;
            new NSString(text).DrawString(new CGPoint(x + dx, y + dy), attributes);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
NSDictionary attributesFor(Font font, Brush brush)
        {
            var bold = font.fontStyle == FontStyle.Bold;
            // An unset family falls back to the system font names read by OsxIGService; only an
            // exact Bold style picks the bold name.
            var family = font.FontFamily ?? (bold ? OsxIGService.Current.FontFamilyBold : OsxIGService.Current.FontFamily);
            // Non-solid brushes draw text in black.
            var c = brush is SolidBrush solid ? solid.Color : colors.Black;
            return new NSDictionary(NSAttributedString.FontAttributeName, NSFont.FromFontName(family, font.Size),
                NSAttributedString.ForegroundColorAttributeName, NSColor.FromRgba(c.r, c.g, c.b, c.a));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void DrawImage(Bitmap underlying, rectangle rectangleF1, rectangle rectangleF2, GraphicsUnit graphicsUnit)
        {
            // Only bitmaps backed by a CGLayer are drawn; any other bitmap draws nothing.
            if (underlying.NativeObject is CGLayer layer)
            {
                // With pixel units, the source rectangle is divided by the bitmap's logical scale
                // to reach logical units.
                var unit = graphicsUnit == GraphicsUnit.Pixel ? underlying.logicalScale : 1;
                // Example: a destination 100 wide and a source 100 pixels wide at scale 2 (50
                // logical) give sx = 2.
                var sx = rectangleF1.Width / (rectangleF2.Width / unit);
                var sy = rectangleF1.Height / (rectangleF2.Height / unit);
                // Saving the state keeps the clip and scaling below from reaching later drawing.
                NativeGraphics.SaveState();
                NativeGraphics.ClipToRect(ccg.CGRectFromRectangle(rectangleF1));
                // Shifts so the source origin lands on the destination origin; e.g. destination x
                // 0 and source x 50 pixels at scale 2 with sx 2 give a shift of −50.
                NativeGraphics.TranslateCTM(rectangleF1.X - rectangleF2.X / unit * sx, rectangleF1.Y - rectangleF2.Y / unit * sy);
                NativeGraphics.ScaleCTM(sx, sy);
                // The whole layer is drawn at its logical size, and the clip leaves only the
                // source part visible.
                NativeGraphics.DrawLayer(layer, new CGRect(0, 0, underlying.logicalWidth, underlying.logicalHeight));
                NativeGraphics.RestoreState();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void DrawImage(Bitmap src, rectangle destination)
        {
            if (src.NativeObject is CGLayer layer)
                NativeGraphics.DrawLayer(layer, ccg.CGRectFromRectangle(destination));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void StoreTransform()
        {
            // SaveState saves the whole graphics state, clip and colors included, not only the
            // transform.
            NativeGraphics.SaveState();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void ResetTransform()
        {
            // Also undoes any clip or pen settings made since the matching StoreTransform.
            NativeGraphics.RestoreState();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void FillDrawPath(Brush fill, Pen pen, IGraphicsPath path)
        {
            // Both colors are set before the path is built; DrawPath then fills and strokes it in
            // one step.
            setSolidBrush(fill);
            setPen(pen);
            addLinesFromPath(path);
            // Alternate fill mode maps to even-odd filling.
            NativeGraphics.DrawPath(path.FillMode == FillMode.Alternate ? CGPathDrawingMode.EOFillStroke : CGPathDrawingMode.FillStroke);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void FillPath(Brush brush, IGraphicsPath path)
        {
            setSolidBrush(brush);
            addLinesFromPath(path);
            NativeGraphics.DrawPath(path.FillMode == FillMode.Alternate ? CGPathDrawingMode.EOFill : CGPathDrawingMode.Fill);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
void addLinesFromPath(IGraphicsPath path)
        {
            // BeginPath discards any path left from earlier calls, including one built with moveTo
            // and lineTo.
            NativeGraphics.BeginPath();
            if (path is ComplexPath complex)
                complex.exec(new OsxComplexPathAdapter { ctx = NativeGraphics });
            else if (path is VectorGraphicsPath vectors)
                addLinesFromPathVectors(vectors);
            else if (path is GraphicsPath lines && lines.points.Count > 0)
                NativeGraphics.AddLines(lines.points.Select(p => new CGPoint(p.X, p.Y)).ToArray());
            // Closing is decided after the path is added, and only for GraphicsPath instances
            // marked closed.
            if (path is GraphicsPath closable && closable.isClosed)
                NativeGraphics.ClosePath();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
void addLinesFromPathVectors(VectorGraphicsPath path)
        {
            // A vector path with no X array adds nothing.
            if (path.X == null)
                return;
            NativeGraphics.AddLines(Enumerable.Range(0, path.X.Length).Select(i => new CGPoint(path.X[i], path.Y[i])).ToArray());
            if (path.isClosed)
                NativeGraphics.ClosePath();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void DrawLine(Pen pen, double x1, double y1, double x2, double y2)
        {
            setPen(pen);
            // Each line is a new path, so it never joins earlier segments.
            NativeGraphics.BeginPath();
            NativeGraphics.MoveTo(x1, y1);
            NativeGraphics.AddLineToPoint(x2, y2);
            NativeGraphics.StrokePath();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
void setCap(Pen pen)
        {
            // Only StartCap is read; Flat and any other value become Butt.
            NativeGraphics.SetLineCap(pen.StartCap == LineCap.Round ? CGLineCap.Round : pen.StartCap == LineCap.Square ? CGLineCap.Square : CGLineCap.Butt);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void DrawPath(Pen pen, IGraphicsPath _path)
        {
            setPen(pen);
            addLinesFromPath(_path);
            NativeGraphics.StrokePath();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void FillRectangle(Brush brush, double x, double y, double width, double height)
        {
            setSolidBrush(brush);
            NativeGraphics.FillRect(new CGRect(x, y, width, height));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
void setSolidBrush(Brush brush)
        {
            // A non-solid brush leaves whatever fill color was set before.
            if (brush is SolidBrush solid)
            {
                var c = solid.Color;
                NativeGraphics.SetFillColor(c.r, c.g, c.b, c.a);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
void DrawRectangle(Pen pen, float x, float y, float width, float height)
        {
            // Single-precision overload, widened to double.
            DrawRectangle(pen, (double)x, (double)y, (double)width, (double)height);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void DrawRectangle(Pen pen, double x, double y, double width, double height)
        {
            setPen(pen);
            NativeGraphics.StrokeRect(new CGRect(x, y, width, height));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void DrawRoundedRectangle(Pen pen, double x, double y, double width, double height, double radius)
        {
            setPen(pen);
            createRoundedCornerPath(new CGRect(x, y, width, height), radius);
            NativeGraphics.StrokePath();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void FillRoundedRectangle(Brush brush, double x, double y, double width, double height, double radius)
        {
            setSolidBrush(brush);
            createRoundedCornerPath(new CGRect(x, y, width, height), radius);
            NativeGraphics.FillPath();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
void createRoundedCornerPath(CGRect rect, nfloat cornerRadius)
        {
            // The radius is clamped to half the shorter side, e.g. 40×10 with radius 8 gives 5.
            double r = Math.Min(cornerRadius, Math.Min(rect.Width, rect.Height) / 2);
            double minX = rect.GetMinX(), minY = rect.GetMinY(), maxX = rect.GetMaxX(), maxY = rect.GetMaxY();
            // Straight edges alternate with quarter arcs around each corner's centre, starting
            // next to the minX, minY corner and running through the angles −π/2, 0, π/2, π and
            // 3π/2.
            NativeGraphics.BeginPath();
            NativeGraphics.MoveTo(minX + r, minY);
            NativeGraphics.AddLineToPoint(maxX - r, minY);
            NativeGraphics.AddArc(maxX - r, minY + r, r, -Math.PI / 2, 0, false);
            NativeGraphics.AddLineToPoint(maxX, maxY - r);
            NativeGraphics.AddArc(maxX - r, maxY - r, r, 0, Math.PI / 2, false);
            NativeGraphics.AddLineToPoint(minX + r, maxY);
            NativeGraphics.AddArc(minX + r, maxY - r, r, Math.PI / 2, Math.PI, false);
            NativeGraphics.AddLineToPoint(minX, minY + r);
            NativeGraphics.AddArc(minX + r, minY + r, r, Math.PI, Math.PI * 3 / 2, false);
            NativeGraphics.ClosePath();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void TranslateTransform(double translateX, double translateY)
        {
            // Transforms change the context's CTM, so they affect later drawing until the next
            // RestoreState.
            NativeGraphics.TranslateCTM(translateX, translateY);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void Shear(double shearX, double shearY)
        {
            // CGAffineTransform(a, b, c, d) gives x' = x + shearX·y and y' = shearY·x + y,
            // matching SvgGraphics.Shear.
            NativeGraphics.ConcatCTM(new CGAffineTransform(1, shearY, shearX, 1, 0, 0));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void ScaleTransform(double scaleX, double scaleY)
        {
            NativeGraphics.ScaleCTM(scaleX, scaleY);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void RotateTransform(double clockwiseRadians)
        {
            NativeGraphics.RotateCTM(clockwiseRadians);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void DrawArc(Pen pen, double x, double y, double radius, double startRadians, double deltaRadians, bool counterClockwise)
        {
            setPen(pen);
            NativeGraphics.BeginPath();
            // the drawing space grows downwards, where CoreGraphics' "clockwise" turns counterclockwise on screen
            NativeGraphics.AddArc(x, y, radius, startRadians, startRadians + deltaRadians, counterClockwise);
            NativeGraphics.StrokePath();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void DrawEllipse(Pen stroke, double x, double y, double width, double height)
        {
            setPen(stroke);
            // The ellipse is inscribed in the rectangle, the same bounds the SVG version uses.
            NativeGraphics.StrokeEllipseInRect(new CGRect(x, y, width, height));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
void DrawEllipse(Pen stroke, rectangle rect)
        {
            DrawEllipse(stroke, rect.X, rect.Y, rect.Width, rect.Height);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void FillEllipse(Brush brush, double x, double y, double width, double height)
        {
            setSolidBrush(brush);
            NativeGraphics.FillEllipseInRect(new CGRect(x, y, width, height));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
void FillEllipse(Brush brush, rectangle rect)
        {
            FillEllipse(brush, rect.X, rect.Y, rect.Width, rect.Height);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void DrawLines(Pen pen, point[] pts)
        {
            // Points become CGPoints and are joined as one open polyline.
            drawNativeLines(pen, pts.Select(p => new CGPoint(p.X, p.Y)).ToArray());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
void drawNativeLines(Pen pen, CGPoint[] pts)
        {
            setPen(pen);
            NativeGraphics.BeginPath();
            NativeGraphics.AddLines(pts);
            NativeGraphics.StrokePath();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
void setPen(Pen pen)
        {
            var c = pen.Color;
            // The color's r, g, b and a go straight in as the stroke color components.
            NativeGraphics.SetStrokeColor(c.r, c.g, c.b, c.a);
            NativeGraphics.SetLineWidth(pen.Width);
            setCap(pen);
            NativeGraphics.SetLineJoin(pen.LineJoin == LineJoin.Round ? CGLineJoin.Round : pen.LineJoin == LineJoin.Bevel ? CGLineJoin.Bevel : CGLineJoin.Miter);
            // A miter limit of zero or less keeps whatever limit the context had.
            if (pen.miterLimit > 0) NativeGraphics.SetMiterLimit(pen.miterLimit);
            // A null dash array means a solid line. Without explicit lengths, dashes are three
            // widths on and one off, e.g. width 2 gives 6 and 2.
            NativeGraphics.SetLineDash(0, pen.DashStyle != DashStyle.Dash ? null
                : pen.DashLineLengths != null ? pen.DashLineLengths.Select(l => (nfloat)l).ToArray()
                : new nfloat[] { pen.Width * 3, pen.Width });
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void BeginShadow(size offset, double blur, color color)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void EndShadow()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void setLogicalDimensions(double width, double height, double scale)
        {
            // Rounded up, e.g. 99.1 becomes 100.
            LogicalWidth = (int)Math.Ceiling(width);
            LogicalHeight = (int)Math.Ceiling(height);
            LogicalScale = scale;
        }
        /// <summary>
        /// Strokes the path built since beginPath. Any shape call in between starts its own path
        /// and replaces it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public void Stroke(Pen pen)
        {
            setPen(pen);
            // StrokePath consumes the current path, so a second Stroke has nothing to draw.
            NativeGraphics.StrokePath();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void beginPath()
        {
            NativeGraphics.BeginPath();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void moveTo(double x, double y)
        {
            NativeGraphics.MoveTo(x, y);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void lineTo(double x, double y)
        {
            NativeGraphics.AddLineToPoint(x, y);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void closePath()
        {
            NativeGraphics.ClosePath();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void stroke(Brush brush)
        {
            // Non-solid brushes stroke in black at width 1.
            Stroke(new Pen(brush is SolidBrush solid ? solid.Color : colors.Black, 1));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void BeginClip(rectangle rect)
        {
            // The new clip intersects any existing clip; EndClip's RestoreState removes it again.
            NativeGraphics.SaveState();
            NativeGraphics.ClipToRect(ccg.CGRectFromRectangle(rect));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void EndClip()
        {
            NativeGraphics.RestoreState();
        }
public void beginMask(Func<IGraphics, IGraphicsPath> mask)
        {
            NativeGraphics.SaveState();
            // The mask callback receives this graphics object and returns the path to clip to.
            addLinesFromPath(mask(this));
            // Even-odd clipping, so inner subpaths cut holes in the region.
            NativeGraphics.EOClip();
        }
/// <summary>
/// Restores the state saved by beginMask.
/// </summary>
public void endMask() => EndClip();
        [MethodImpl(MethodImplOptions.NoInlining)]
public void Dispose()
        {
            // Flushes pending drawing; the context itself stays in place.
            NativeGraphics.Flush();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void ApplyBlur(double? blurRadius, double? saturationDeltaFactor)
        {
            // Blur is delegated to OsxUIImageEffects with this graphics object.
            jalrofen.view.OsxUIImageEffects.ApplyBlur(this, blurRadius, saturationDeltaFactor);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public OsxGraphics()
        {
            // Must run while an NSGraphicsContext is current, because all drawing then targets its
            // CGContext.
            NativeGraphics = NSGraphicsContext.CurrentContext.CGContext;
        }
    }
}
