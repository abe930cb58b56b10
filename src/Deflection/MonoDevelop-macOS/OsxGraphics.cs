using System;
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
        public CGContext NativeGraphics;
        CGLayer NativeLayer;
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
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void DrawString(string text, Font font, Brush brush, double x, double y, double width, double height)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void DrawImage(Bitmap underlying, rectangle rectangleF1, rectangle rectangleF2, GraphicsUnit graphicsUnit)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void DrawImage(Bitmap src, rectangle destination)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void StoreTransform()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void ResetTransform()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void FillDrawPath(Brush fill, Pen pen, IGraphicsPath path)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void FillPath(Brush brush, IGraphicsPath path)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
void addLinesFromPath(IGraphicsPath path)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
void addLinesFromPathVectors(VectorGraphicsPath path)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void DrawLine(Pen pen, double x1, double y1, double x2, double y2)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
void setCap(Pen pen)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void DrawPath(Pen pen, IGraphicsPath _path)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void FillRectangle(Brush brush, double x, double y, double width, double height)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
void setSolidBrush(Brush brush)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
void DrawRectangle(Pen pen, float x, float y, float width, float height)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void DrawRectangle(Pen pen, double x, double y, double width, double height)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void DrawRoundedRectangle(Pen pen, double x, double y, double width, double height, double radius)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void FillRoundedRectangle(Brush brush, double x, double y, double width, double height, double radius)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
void createRoundedCornerPath(CGRect rect, nfloat cornerRadius)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void TranslateTransform(double translateX, double translateY)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void Shear(double shearX, double shearY)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void ScaleTransform(double scaleX, double scaleY)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void RotateTransform(double clockwiseRadians)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void DrawArc(Pen pen, double x, double y, double radius, double startRadians, double deltaRadians, bool counterClockwise)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void DrawEllipse(Pen stroke, double x, double y, double width, double height)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
void DrawEllipse(Pen stroke, rectangle rect)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void FillEllipse(Brush brush, double x, double y, double width, double height)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
void FillEllipse(Brush brush, rectangle rect)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void DrawLines(Pen pen, point[] pts)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
void drawNativeLines(Pen pen, CGPoint[] pts)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
void setPen(Pen pen)
        {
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
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void Stroke(Pen pen)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void BeginClip(rectangle rect)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void EndClip()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void Dispose()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void ApplyBlur(double? blurRadius, double? saturationDeltaFactor)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public OsxGraphics()
        {
        }
    }
}
