/*
 * Records drawing calls as SVG markup. Each call formats path data, style and the current
 * transform into an element string and appends it to svgStatements, and ToString wraps them in an
 * svg root sized by the logical dimensions. Transforms compose into currentTransform, which
 * StoreTransform pushes and ResetTransform pops. Every element copies the transform in force when
 * it is drawn, so a transform only affects later calls. Styles go inline, or into a shared
 * stylesheet keyed by class names when a pen or brush has any. Wrapping and line spacing use the
 * static TextMeasureService instances when they are set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using System.Web;
using jalrofen.vectors;

namespace jalrofen.drawing.svg
{
	class SvgGraphics : IGraphics
	{
		/// <summary>
		/// Element strings in draw order. ApplyBlur inserts at the front; every other call appends.
		/// </summary>
		readonly List<string> svgStatements;
		/// <summary>
		/// Stylesheet rules keyed by selector, which is the class names joined with dots. A later
		/// style for the same set of classes replaces the earlier one.
		/// </summary>
		private readonly Dictionary<string, string> classes;
		Matrix currentTransform;
		/// <summary>
		/// Saved transforms. StoreTransform and ResetTransform must pair, since popping an empty
		/// stack throws InvalidOperationException.
		/// </summary>
		readonly Stack<Matrix> transformQueue;
		/// <summary>
		/// Commands collected by moveTo, lineTo and closePath until Stroke emits them as one path
		/// element.
		/// </summary>
		readonly List<string> pendingPathCommands;
		/// <summary>
		/// True until the first statement is recorded.
		/// </summary>
		public bool isBlank { [MethodImpl(MethodImplOptions.NoInlining)]
get => svgStatements.Count == 0; }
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
			svgStatements = new List<string>();
			classes = new Dictionary<string, string>();
			transformQueue = new Stack<Matrix>();
			pendingPathCommands = new List<string>();
			currentTransform = Matrix.Identity;
			// Dimensions are rounded up, e.g. 100.2 by 50 gives an svg 101 wide and 50 high, at
			// scale 1.
			setLogicalDimensions(width, height, 1);
		}


		/// <summary>
		/// Shared measurers for wrapping and line height. When normalFontMeasureService is null and
		/// the font-awesome one does not match the font, text is not wrapped and lines step by 1em.
		/// </summary>
		public static TextMeasureService normalFontMeasureService;
		public static TextMeasureService fontAwesomeMeasureService;

		[MethodImpl(MethodImplOptions.NoInlining)]
public void DrawString(string text, Font font, Brush brush, double x, double y, double width, double height)
		{
			drawString(text, font, brush, x, y, width, height);
		}

		/// <summary>
		/// Emits one text element with a tspan per line. Each tspan restarts at x and moves down by
		/// one line height, except the first, which has dy 0. The height argument is not read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
void drawString(string text, Font font, Brush fill, double x, double y, double? width, double? height)
		{
			var service = measureServiceFor(font);
			// Wrapping needs both a width and a measurer; otherwise only explicit newlines break
			// lines.
			IEnumerable<string> lines = width.HasValue && service != null ? wrap(text, font, width.Value, service) : text.Split('\n');
			// averageHeight is in ems, so multiplying by the font size gives the step, e.g. 1.15
			// at size 12 gives dy="13.8".
			var lineHeight = service != null ? n(service.averageHeight * font.Size) : "1em";
			// Line text is HTML-encoded so characters such as < and & become entities rather than
			// markup.
			var spans = lines.Select((line, i) => $"<tspan x=\"{n(x)}\" dy=\"{(i == 0 ? "0" : lineHeight)}\">{HttpUtility.HtmlEncode(line)}</tspan>");
			// text-before-edge puts the top of the first line at y, the same top-left origin the
			// shape calls use.
			svgStatements.Add($"<text x=\"{n(x)}\" y=\"{n(y)}\"{fontAttr(font)} dominant-baseline=\"text-before-edge\"{attr(fillStyle(fill), fill.classes)}{transformAttr}>{string.Concat(spans)}</text>");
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
			// Restores the transform saved by the matching StoreTransform. Elements already
			// emitted keep the transform they were drawn with.
			currentTransform = transformQueue.Pop();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void DrawLine(Pen pen, double x1, double y1, double x2, double y2)
		{
			executeStrokeAsPath(true, $"M{n(x1)} {n(y1)}L{n(x2)} {n(y2)}", strokeAttr(pen));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void FillPath(Brush brush, IGraphicsPath path)
		{
			// A filled path needs the fill rule, so it builds its element here instead of going
			// through executeStrokeAsPath.
			svgStatements.Add($"<path d=\"{pathData(path)}\"{attr(fillStyle(brush) + fillRule(path), brush.classes)}{transformAttr}/>");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void DrawPath(Pen pen, IGraphicsPath path)
		{
			executeStrokeAsPath(true, pathData(path), strokeAttr(pen));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void FillRectangle(Brush fill, double x, double y, double width, double height)
		{
			fillOrDrawRectangle(true, x, y, width, height, attr(fillStyle(fill), fill.classes));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void DrawRectangle(Pen stroke, double x, double y, double width, double height)
		{
			fillOrDrawRectangle(true, x, y, width, height, strokeAttr(stroke));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
void fillOrDrawRectangle(bool renderAsPath, double x, double y, double width, double height, string attr)
		{
			// Outline as M, H, V, H, Z, e.g. x 0, y 0, 10 wide, 5 high gives M0 0H10V5H0Z.
			executeStrokeAsPath(renderAsPath, $"M{n(x)} {n(y)}H{n(x + width)}V{n(y + height)}H{n(x)}Z", attr);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void FillRoundedRectangle(Brush fill, double x, double y, double width, double height, double radius)
		{
			fillOrDrawRoundedRectangle(true, x, y, width, height, radius, attr(fillStyle(fill), fill.classes));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void DrawRoundedRectangle(Pen stroke, double x, double y, double width, double height, double radius)
		{
			fillOrDrawRoundedRectangle(true, x, y, width, height, radius, strokeAttr(stroke));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
void fillOrDrawRoundedRectangle(bool renderAsPath, double x, double y, double width, double height, double radius, string attr)
		{
			// The radius is clamped to half the shorter side, e.g. 40×10 with radius 8 uses r = 5,
			// so the two corner arcs on one side never exceed its length.
			var r = Math.Min(radius, Math.Min(width, height) / 2);
			// Each corner is a quarter arc with large-arc 0 and sweep 1, which is clockwise on the
			// downward-growing SVG canvas.
			var a = $"A{n(r)} {n(r)} 0 0 1 ";
			// Traces the top, right, bottom and left edges in that order, with a corner arc after
			// each.
			executeStrokeAsPath(renderAsPath,
				$"M{n(x + r)} {n(y)}H{n(x + width - r)}{a}{n(x + width)} {n(y + r)}V{n(y + height - r)}{a}{n(x + width - r)} {n(y + height)}" +
				$"H{n(x + r)}{a}{n(x)} {n(y + height - r)}V{n(y + r)}{a}{n(x + r)} {n(y)}Z", attr);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void TranslateTransform(double x, double y)
		{
			// Composes the translation on the right of currentTransform. The offset sits in M14
			// and M24, which transformAttr writes as the e and f of matrix().
			currentTransform = currentTransform * new Matrix(1, 0, 0, x, 0, 1, 0, y, 0, 0, 1, 0, 0, 0, 0, 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void Shear(double x, double y)
		{
			// Gives x' = x + shearX·y and y' = shearY·x + y, the same mapping OsxGraphics.Shear
			// builds.
			currentTransform = currentTransform * new Matrix(1, x, 0, 0, y, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void RotateTransform(double clockwiseRadians)
		{
			// With y growing downwards, this cos/−sin matrix turns positive angles clockwise on
			// screen.
			double cos = Math.Cos(clockwiseRadians), sin = Math.Sin(clockwiseRadians);
			currentTransform = currentTransform * new Matrix(cos, -sin, 0, 0, sin, cos, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void ScaleTransform(double x, double y)
		{
			currentTransform = currentTransform * new Matrix(x, 0, 0, 0, 0, y, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void DrawString(string text, Font font, Brush fill, double x, double y)
		{
			drawString(text, font, fill, x, y, null, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void DrawString(string text, Font font, Brush fill, double x, double y, HorizontalAlignment horizontal, VerticalAlignment vertical)
		{
			// Alignment maps to text-anchor and dominant-baseline, so the viewer places the text
			// without measuring it. No wrapping happens here.
			var anchor = horizontal == HorizontalAlignment.Left ? "start" : horizontal == HorizontalAlignment.Center ? "middle" : "end";
			var baseline = vertical == VerticalAlignment.Above ? "text-before-edge" : vertical == VerticalAlignment.Center ? "central" : "text-after-edge";
			svgStatements.Add($"<text x=\"{n(x)}\" y=\"{n(y)}\"{fontAttr(font)} text-anchor=\"{anchor}\" dominant-baseline=\"{baseline}\"{attr(fillStyle(fill), fill.classes)}{transformAttr}>{HttpUtility.HtmlEncode(text)}</text>");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void FillEllipse(Brush brush, double x, double y, double width, double height)
		{
			executeEllipse(true, x, y, width, height, attr(fillStyle(brush), brush.classes));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void DrawEllipse(Pen stroke, double x, double y, double width, double height)
		{
			executeEllipse(true, x, y, width, height, strokeAttr(stroke));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
void executeEllipse(bool renderAsPath, double x, double y, double width, double height, string attr)
		{
			// An SVG arc that ends where it starts draws nothing. The ellipse is therefore two
			// half arcs, from the left midpoint to the right midpoint and back.
			var a = $"A{n(width / 2)} {n(height / 2)} 0 1 0 ";
			executeStrokeAsPath(renderAsPath, $"M{n(x)} {n(y + height / 2)}{a}{n(x + width)} {n(y + height / 2)}{a}{n(x)} {n(y + height / 2)}Z", attr);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void DrawLines(Pen stroke, point[] pts)
		{
			// Points become one M followed by L commands; an empty array yields an empty d
			// attribute.
			executeStrokeAsPath(true, lineData(pts.Select(p => (p.X, p.Y)).ToList(), false), strokeAttr(stroke));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void DrawArc(Pen stroke, double x, double y, double _radius, double startRadians, double deltaRadians, bool counterClockwise)
		{
			var d = new StringBuilder();
			// The builder is empty, so arcData opens with M at the arc's first point.
			arcData(d, x, y, _radius, startRadians, startRadians + deltaRadians, counterClockwise);
			executeStrokeAsPath(true, d.ToString(), strokeAttr(stroke));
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
			// Rounded up to whole units, e.g. 99.1 becomes 100.
			LogicalWidth = (int)Math.Ceiling(logicalWidth);
			LogicalHeight = (int)Math.Ceiling(logicalHeight);
			LogicalScale = logicalScale;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void Stroke(Pen pen)
		{
			// Nothing is emitted when no commands are pending, so a second Stroke without new
			// commands draws nothing.
			if (pendingPathCommands.Count == 0)
				return;
			// All pending commands form one path. It is styled by this pen and takes the transform
			// current now, not the one current when the commands were added.
			executeStrokeAsPath(true, string.Concat(pendingPathCommands), strokeAttr(pen));
			pendingPathCommands.Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void beginPath()
		{
			// Drops commands that were never stroked.
			pendingPathCommands.Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void moveTo(double x, double y)
		{
			pendingPathCommands.Add($"M{n(x)} {n(y)}");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void lineTo(double x, double y)
		{
			pendingPathCommands.Add($"L{n(x)} {n(y)}");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void closePath()
		{
			pendingPathCommands.Add("Z");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void stroke(Brush brush)
		{
			// A non-solid brush strokes in black at width 1.
			Stroke(new Pen(brush is SolidBrush solid ? solid.Color : colors.Black, 1));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void BeginClip(rectangle rect)
		{
			// The statement count makes the id unique, because each clip adds two statements
			// before a later id is taken.
			var id = $"clip{svgStatements.Count}";
			// The clip rectangle carries the current transform, so it is placed in the same space
			// as the shapes drawn inside it.
			svgStatements.Add($"<clipPath id=\"{id}\"><path d=\"M{n(rect.X)} {n(rect.Y)}H{n(rect.Right)}V{n(rect.Bottom)}H{n(rect.X)}Z\"{transformAttr}/></clipPath>");
			// Opens a group that EndClip closes; the calls must pair for the markup to nest.
			svgStatements.Add($"<g clip-path=\"url(#{id})\">");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void EndClip()
		{
			svgStatements.Add("</g>");
		}
public void beginMask(Func<IGraphics, IGraphicsPath> mask)
		{
			var id = $"clip{svgStatements.Count}";
			// The mask callback receives this graphics object and returns the path that becomes
			// the clip region.
			svgStatements.Add($"<clipPath id=\"{id}\"><path d=\"{pathData(mask(this))}\"{transformAttr}/></clipPath>");
			svgStatements.Add($"<g clip-path=\"url(#{id})\">");
		}
public void endMask() => EndClip();

		[MethodImpl(MethodImplOptions.NoInlining)]
public void Dispose()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
void executeStrokeAsPath(bool renderAsPath, string pathCommand, string attr)
		{
			// With false, the commands would join the pending path for a later Stroke instead of
			// becoming an element.
			if (renderAsPath)
				svgStatements.Add($"<path d=\"{pathCommand}\"{attr}{transformAttr}/>");
			else
				pendingPathCommands.Add(pathCommand);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void FillDrawPath(Brush fill, Pen pen, IGraphicsPath path)
		{
			// Fill and stroke share one element, so their styles are joined with ';' and both
			// class lists form one selector.
			svgStatements.Add($"<path d=\"{pathData(path)}\"{attr(fillStyle(fill) + fillRule(path) + ";" + strokeStyle(pen), fill.classes.Concat(pen.classes).ToArray())}{transformAttr}/>");
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
public void ApplyBlur(double? blurRadius, double? saturationDeltaFactor)
        {
            // The id takes the count before the insert below.
            var id = $"blur{svgStatements.Count}";
            // Inserting the filter and an opening group at the front, and appending </g> now,
            // wraps exactly what has been drawn so far. Anything drawn later lands after the
            // group, unblurred. Missing arguments give a blur of 0 and a saturation of 1.
            svgStatements.Insert(0, $"<filter id=\"{id}\"><feGaussianBlur stdDeviation=\"{n(blurRadius ?? 0)}\"/><feColorMatrix type=\"saturate\" values=\"{n(saturationDeltaFactor ?? 1)}\"/></filter><g filter=\"url(#{id})\">");
            svgStatements.Add("</g>");
        }
		public override string ToString()
		{
			var svg = new StringBuilder();
			// width, height and viewBox share the logical size, so one user unit is one output
			// unit.
			svg.Append($"<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{LogicalWidth}\" height=\"{LogicalHeight}\" viewBox=\"0 0 {LogicalWidth} {LogicalHeight}\">");
			// The stylesheet is written only when some pen or brush carried class names.
			if (classes.Count > 0)
				svg.Append("<style>").Append(string.Concat(classes.Select(c => $".{c.Key}{{{c.Value}}}"))).Append("</style>");
			foreach (var statement in svgStatements)
				svg.Append(statement);
			return svg.Append("</svg>").ToString();
		}

		/// <summary>
		/// Up to three decimals in invariant culture, so the decimal mark is always '.'; e.g.
		/// 1.23456 gives "1.235" and 2.0 gives "2".
		/// </summary>
		static string n(double v) => v.ToString("0.###", CultureInfo.InvariantCulture);

		/// <summary>
		/// Lowercase RGB hex. Alpha is dropped here and written as a separate opacity.
		/// </summary>
		static string hex(color c) => $"#{c.R:x2}{c.G:x2}{c.B:x2}";

		string transformAttr
		{
			get
			{
				var m = currentTransform;
				// Only the six entries that SVG's matrix() holds are checked; when they match the
				// identity, no attribute is written.
				if (m.M11 == 1 && m.M21 == 0 && m.M12 == 0 && m.M22 == 1 && m.M14 == 0 && m.M24 == 0)
					return "";
				// matrix(a b c d e f) maps x' = a·x + c·y + e and y' = b·x + d·y + f, hence the
				// order M11, M21, M12, M22, M14, M24.
				return $" transform=\"matrix({n(m.M11)} {n(m.M21)} {n(m.M12)} {n(m.M22)} {n(m.M14)} {n(m.M24)})\"";
			}
		}

		/// <summary>
		/// Elements drawn with named pens or brushes carry the names as classes, and the stylesheet holds their style.
		/// </summary>
		string attr(string style, string[] classNames)
		{
			// Without class names, the style goes inline on the element.
			if (classNames == null || classNames.Length == 0)
				return $" style=\"{style}\"";
			// Class names are joined with dots for the rule, e.g. axis and bold give .axis.bold{…}
			// and class="axis bold".
			classes[string.Join(".", classNames)] = style;
			return $" class=\"{string.Join(" ", classNames)}\"";
		}

		static string fillStyle(Brush brush)
		{
			// Any brush that is not a SolidBrush fills nothing.
			if (!(brush is SolidBrush solid))
				return "fill:none";
			var c = solid.Color;
			// Opacity is written only for colors that are not fully opaque.
			return $"fill:{hex(c)}" + (c.A < 0xFF ? $";fill-opacity:{n(c.a)}" : "");
		}

		static string fillRule(IGraphicsPath path) => path.FillMode == FillMode.Alternate ? ";fill-rule:evenodd" : "";

		string strokeStyle(Pen pen)
		{
			var c = pen.Color;
			var style = $"stroke:{hex(c)};stroke-width:{n(pen.Width)}";
			if (c.A < 0xFF)
				style += $";stroke-opacity:{n(c.a)}";
			// Cap and join are written only when they differ from Flat and Miter, which match
			// SVG's own butt and miter defaults. Only the pen's StartCap is read.
			if (pen.StartCap != defaultLineCap)
				style += ";stroke-linecap:" + (pen.StartCap == LineCap.Round ? "round" : pen.StartCap == LineCap.Square ? "square" : "butt");
			if (pen.LineJoin != defaultLineJoin)
				style += ";stroke-linejoin:" + (pen.LineJoin == LineJoin.Round ? "round" : pen.LineJoin == LineJoin.Bevel ? "bevel" : "miter");
			// A miter limit of zero or less is left out.
			if (pen.miterLimit > 0)
				style += $";stroke-miterlimit:{n(pen.miterLimit)}";
			// Without explicit lengths, dashes are three widths on and one off, e.g. width 2 gives
			// "6 2".
			if (pen.DashStyle == DashStyle.Dash)
				style += ";stroke-dasharray:" + (pen.DashLineLengths != null ? string.Join(" ", pen.DashLineLengths.Select(l => n(l))) : $"{n(pen.Width * 3)} {n(pen.Width)}");
			return style;
		}

		/// <summary>
		/// fill:none keeps stroked shapes hollow.
		/// </summary>
		string strokeAttr(Pen pen) => attr("fill:none;" + strokeStyle(pen), pen.classes);

		string fontAttr(Font font)
		{
			// fontStyle is compared with ==, so bold and italic are each recognised only on their
			// own.
			var bold = font.fontStyle == FontStyle.Bold;
			var ig = new SvgIG();
			// An unset family falls back to SvgIG, whose regular and bold families are both
			// sans-serif; boldness then comes from font-weight.
			var family = font.FontFamily ?? (bold ? ig.FontFamilyBold : ig.FontFamily);
			return $" font-family=\"{HttpUtility.HtmlAttributeEncode(family)}\" font-size=\"{n(font.Size)}\"" + (bold ? " font-weight=\"bold\"" : "") + (font.fontStyle == FontStyle.Italic ? " font-style=\"italic\"" : "");
		}

		static TextMeasureService measureServiceFor(Font font)
		{
			// A font whose file name matches the font-awesome measurer uses it. Every other font
			// uses the normal measurer, which may be null.
			if (font.fileName != null && fontAwesomeMeasureService != null && fontAwesomeMeasureService.fontFileName == font.fileName)
				return fontAwesomeMeasureService;
			return normalFontMeasureService;
		}

		/// <summary>
		/// Greedy wrap: words join a line until the next one would push its measured width past
		/// width. Example: width 50, "ab cd" measuring 60 gives the lines "ab" and "cd". Splitting
		/// is on single spaces, so a double space yields an empty word.
		/// </summary>
		static List<string> wrap(string text, Font font, double width, TextMeasureService service)
		{
			var lines = new List<string>();
			foreach (var paragraph in text.Split('\n'))
			{
				var line = "";
				foreach (var word in paragraph.Split(' '))
				{
					var candidate = line.Length == 0 ? word : line + " " + word;
					// The length check keeps the first word on a line even when it alone is wider
					// than width.
					if (line.Length > 0 && service.measureWidth(candidate, font.Size) > width)
					{
						lines.Add(line);
						line = word;
					}
					else
						line = candidate;
				}
				// Each paragraph ends with its last line, so an empty paragraph becomes an empty
				// line.
				lines.Add(line);
			}
			return lines;
		}

		static string lineData(List<(double x, double y)> pts, bool closed)
		{
			if (pts.Count == 0)
				return "";
			// The first point becomes M and the rest L; Z is added only when closed.
			return string.Concat(pts.Select((p, i) => $"{(i == 0 ? "M" : "L")}{n(p.x)} {n(p.y)}")) + (closed ? "Z" : "");
		}

		static string pathData(IGraphicsPath path)
		{
			// A ComplexPath replays its commands into an adapter that writes SVG path syntax.
			if (path is ComplexPath complex)
			{
				var adapter = new SvgComplexPathAdapter();
				complex.exec(adapter);
				return adapter.data.ToString() + (complex.isClosed ? "Z" : "");
			}
			if (path is VectorGraphicsPath vectors)
				return vectors.X == null ? "" : lineData(Enumerable.Range(0, vectors.X.Length).Select(i => (vectors.X[i], vectors.Y[i])).ToList(), vectors.isClosed);
			// Any other path type is cast to GraphicsPath, and the cast throws
			// InvalidCastException for types that are not.
			var lines = (GraphicsPath)path;
			return lineData(lines.points.Select(p => (p.X, p.Y)).ToList(), lines.isClosed);
		}

		/// <summary>
		/// Appends an arc around (x, y) from angle start to angle end, in the direction of falling angles when
		/// <paramref name="fallingAngles"/> (counterclockwise on a surface that grows downwards), with a line to its start.
		/// </summary>
		static void arcData(StringBuilder d, double x, double y, double radius, double start, double end, bool fallingAngles)
		{
			d.Append(d.Length == 0 ? "M" : "L").Append($"{n(x + radius * Math.Cos(start))} {n(y + radius * Math.Sin(start))}");
			// swept is the signed angle in the drawing direction, e.g. start 0 and end 3π/2 with
			// rising angles gives 3π/2.
			var swept = fallingAngles ? start - end : end - start;
			// A full turn or more is split into two half arcs, because one arc that ends where it
			// starts draws nothing.
			if (swept >= 2 * Math.PI)
			{
				var half = fallingAngles ? start - Math.PI : start + Math.PI;
				arcTo(d, x, y, radius, half, false, fallingAngles);
				arcTo(d, x, y, radius, start, false, fallingAngles);
				return;
			}
			// Reduced into [0, 2π), so a sweep of −π/2 becomes 3π/2 and is drawn as the large arc.
			swept = ((swept % (2 * Math.PI)) + 2 * Math.PI) % (2 * Math.PI);
			// The large-arc flag is set above π, e.g. 3π/2 gives flag 1.
			arcTo(d, x, y, radius, end, swept > Math.PI, fallingAngles);
		}

		static void arcTo(StringBuilder d, double x, double y, double radius, double angle, bool large, bool fallingAngles)
		{
			// Sweep flag 0 draws toward falling angles and 1 toward rising angles.
			d.Append($"A{n(radius)} {n(radius)} 0 {(large ? 1 : 0)} {(fallingAngles ? 0 : 1)} {n(x + radius * Math.Cos(angle))} {n(y + radius * Math.Sin(angle))}");
		}

		/// <summary>
		/// Writes ComplexPath commands into data as SVG path syntax. Arcs go through arcData, which
		/// joins each one to the previous point with an L.
		/// </summary>
		class SvgComplexPathAdapter : INativeComplexPathAdapter
		{
			public readonly StringBuilder data = new StringBuilder();

			public void moveTo(double x, double y) => data.Append($"M{n(x)} {n(y)}");

			public void lineTo(double x, double y) => data.Append($"L{n(x)} {n(y)}");

			public void addArc(double x, double y, double radius, double startAngle, double endAngle, bool clockwise) => arcData(data, x, y, radius, startAngle, endAngle, clockwise);
		}
    }
}
