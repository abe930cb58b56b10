/*
 * Declares the surface every screen paints through: logical size, text, images, a transform stack,
 * strokes and fills of lines, shapes and paths, clips, masks, blur and a canvas-style path
 * builder. The lower-case members with bodies are default methods that forward to upper-case
 * members, so an implementation supplies only the core set. Callers pair StoreTransform with
 * ResetTransform and BeginClip with EndClip, and the shorthand helpers keep those pairs around
 * what they draw.
 */
using System;
using System.Collections.Generic;

namespace jalrofen.drawing {
    /// <summary>
    /// The portable drawing surface: the screens draw through it, OsxGraphics puts it on a CGContext and
    /// SvgGraphics writes it as SVG.
    /// </summary>
    internal interface IGraphics : IDisposable {
        /// <summary>
        /// Null where no size has been set; callers such as getClipBounds and bufferBlurBehind
        /// treat null as zero.
        /// </summary>
        int? LogicalWidth { get; }
        int? LogicalHeight { get; }
        double? LogicalScale { get; }

        void setLogicalDimensions(double width, double height, double scale);

        void DrawString(string text, Font font, Brush brush, double x, double y);
        void DrawString(string text, Font font, Brush brush, double x, double y, double width, double height);
        void DrawString(string text, Font font, Brush brush, double x, double y, HorizontalAlignment horizontal, VerticalAlignment vertical);
        void DrawImage(Bitmap underlying, rectangle destination, rectangle source, GraphicsUnit graphicsUnit);
        void DrawImage(Bitmap src, rectangle destination);

        /// <summary>
        /// Callers pair it with ResetTransform, as pushMatrix/popMatrix and GraphicsShorthands.save
        /// do.
        /// </summary>
        void StoreTransform();
        void ResetTransform();
        void TranslateTransform(double translateX, double translateY);
        void Shear(double shearX, double shearY);
        void ScaleTransform(double scaleX, double scaleY);
        void RotateTransform(double clockwiseRadians);

        void DrawLine(Pen pen, double x1, double y1, double x2, double y2);
        void DrawLines(Pen pen, point[] pts);
        void DrawPath(Pen pen, IGraphicsPath path);
        void FillPath(Brush brush, IGraphicsPath path);
        void FillDrawPath(Brush fill, Pen pen, IGraphicsPath path);
        void DrawRectangle(Pen pen, double x, double y, double width, double height);
        void FillRectangle(Brush brush, double x, double y, double width, double height);
        void DrawRoundedRectangle(Pen pen, double x, double y, double width, double height, double radius);
        void FillRoundedRectangle(Brush brush, double x, double y, double width, double height, double radius);
        void DrawEllipse(Pen pen, double x, double y, double width, double height);
        void FillEllipse(Brush brush, double x, double y, double width, double height);
        /// <summary>
        /// CanvasContextGraphics passes the arc's centre here and gives the sweep as end minus
        /// start, not the end angle.
        /// </summary>
        void DrawArc(Pen pen, double x, double y, double radius, double startRadians, double deltaRadians, bool counterClockwise);
        void Stroke(Pen pen);

        /// <summary>
        /// Each BeginClip needs its EndClip; pushClip counts its clips so that ResetClip can end
        /// all of them.
        /// </summary>
        void BeginClip(rectangle rect);
        void EndClip();
        /// <summary>Draws only inside the path the function gives, until endMask.</summary>
        void beginMask(Func<IGraphics, IGraphicsPath> mask);
        void endMask();
        void ApplyBlur(double? blurRadius, double? saturationDeltaFactor);

        /// <summary>
        /// Builds a path on the surface: moveTo and lineTo add points between beginPath and
        /// closePath, and stroke draws it with the brush.
        /// </summary>
        void beginPath();
        void moveTo(double x, double y);
        void lineTo(double x, double y);
        void closePath();
        void stroke(Brush brush);

        void drawText(string text, Font font, Brush brush, double x, double y, double width, double height) => DrawString(text, font, brush, x, y, width, height);
        void drawText(string text, Font font, Brush brush, point topleft, double width, double height) => DrawString(text, font, brush, topleft.x, topleft.y, width, height);
        void pushMatrix() => StoreTransform();
        void popMatrix() => ResetTransform();
        void translate(double x, double y) => TranslateTransform(x, y);
        void translate(point p) => TranslateTransform(p.x, p.y);
        void scale(double x, double y) => ScaleTransform(x, y);

        /// <summary>How a shape built on a <see cref="canvas_context"/> is drawn: outlined, or filled and outlined.</summary>
        enum drawStyle { stroke, primary }
    }
}
