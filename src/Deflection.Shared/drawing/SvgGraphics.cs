using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Web;
using jalrofen.vectors;

namespace jalrofen.drawing.svg
{
	class SvgGraphics : IGraphics
	{
		readonly List<string> svgStatements;
		private readonly Dictionary<string, string> classes;
		Matrix currentTransform;
		readonly Stack<Matrix> transformQueue;
		readonly List<string> pendingPathCommands;
		public bool isBlank { [MethodImpl(MethodImplOptions.NoInlining)]
get; }
		public int? LogicalWidth { [MethodImpl(MethodImplOptions.NoInlining)]
get; [MethodImpl(MethodImplOptions.NoInlining)]
set; }
		public int? LogicalHeight { [MethodImpl(MethodImplOptions.NoInlining)]
get; [MethodImpl(MethodImplOptions.NoInlining)]
set; }
		public double? LogicalScale { [MethodImpl(MethodImplOptions.NoInlining)]
get; [MethodImpl(MethodImplOptions.NoInlining)]
set; }
		public Bitmap sourceBitmap { [MethodImpl(MethodImplOptions.NoInlining)]
set
			{
			}
		}
		LineCap defaultLineCap = LineCap.Flat;
		LineJoin defaultLineJoin = LineJoin.Miter;

		[MethodImpl(MethodImplOptions.NoInlining)]
public SvgGraphics(double width, double height)
		{

		}


		public static TextMeasureService normalFontMeasureService;
		public static TextMeasureService fontAwesomeMeasureService;

		[MethodImpl(MethodImplOptions.NoInlining)]
public void DrawString(string text, Font font, Brush brush, double x, double y, double width, double height)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
void drawString(string text, Font font, Brush fill, double x, double y, double? width, double? height)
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
			transformQueue.Push(currentTransform);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void ResetTransform()
		{
			currentTransform = transformQueue.Pop();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void DrawLine(Pen pen, double x1, double y1, double x2, double y2)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void FillPath(Brush brush, IGraphicsPath path)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void DrawPath(Pen pen, IGraphicsPath path)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void FillRectangle(Brush fill, double x, double y, double width, double height)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void DrawRectangle(Pen stroke, double x, double y, double width, double height)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
void fillOrDrawRectangle(bool renderAsPath, double x, double y, double width, double height, string attr)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void FillRoundedRectangle(Brush fill, double x, double y, double width, double height, double radius)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void DrawRoundedRectangle(Pen stroke, double x, double y, double width, double height, double radius)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
void fillOrDrawRoundedRectangle(bool renderAsPath, double x, double y, double width, double height, double radius, string attr)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void TranslateTransform(double x, double y)
		{
	
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void Shear(double x, double y)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void RotateTransform(double clockwiseRadians)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void ScaleTransform(double x, double y)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void DrawString(string text, Font font, Brush fill, double x, double y)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void FillEllipse(Brush brush, double x, double y, double width, double height)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void DrawEllipse(Pen stroke, double x, double y, double width, double height)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
void executeEllipse(bool renderAsPath, double x, double y, double width, double height, string attr)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void DrawLines(Pen stroke, point[] pts)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void DrawArc(Pen stroke, double x, double y, double _radius, double startRadians, double deltaRadians, bool counterClockwise)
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
public void setLogicalDimensions(double logicalWidth, double logicalHeight, double logicalScale)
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
void executeStrokeAsPath(bool renderAsPath, string pathCommand, string attr)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void FillDrawPath(Brush fill, Pen pen, IGraphicsPath path)
		{

		}

        [MethodImpl(MethodImplOptions.NoInlining)]
public void ApplyBlur(double? blurRadius, double? saturationDeltaFactor)
        {
        }
    }
}
