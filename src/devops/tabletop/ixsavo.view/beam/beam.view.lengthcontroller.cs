using System.Collections.Generic;
using beamer.scenarios;
using beamer.model.material;
using jalrofen.drawing;
using ixsavo.view.beam.controller;
using jalrofen.app;
using ixsavo.model.physics.calculation;
using ixsavo.model.physics.calculation.load;
using ixsavo.model.design;
using ixsavo.model.ixsavo.design;
using ixsavo.model.design.supports;
using ixsavo.model.design.beam;
using ixsavo.model.design.loads;
using ixsavo.model.design.material;
using static ixsavo.model.ixsavo.physics.AbstractCalculation;
using jalrofen.vectors;
using ixsavo.view;

namespace ixsavo.view.beam
{
	class LengthLabelLayoutView
	{
		beam_view_stylesheet viewStylesheet;
		LabelLayout lengthLabelLayout = null;
		

		List<LineMarker> lineMarkers = new List<LineMarker>();
		public double top;
		double left, width;
		double labelHeight;


		Pen linePen = null;

		public beam_view_stylesheet stylesheet
		{
			set {
				viewStylesheet = value;
				}
		}

		public Pen pen { set { linePen = value; } }


		/// <summary>The box the widest length label takes at the current settings: a signed number of the notation's
		/// significant figures with its units (the selected marker's own label when it shows a wider one).</summary>
		public rectangle measureLabelsSpansUsingCurrentSettings(SelectableController controller, IG graphicsFactory, number_display_formatting notation){
			// labelHeight is 0 until layout() has run, so 12 is used until then.
			var size = labelHeight > 0 ? labelHeight : 12;
			// Uses at least three 8s. For example, 4 significant figures gives "-8888.e+88 mm".
			var sample = "-" + new string('8', System.Math.Max(notation.significantFigures, 3)) + ".e+88 mm";
			var marker = controller?.selectedMarker;
			// The marker's own text is used only when it has more characters than the sample.
			if (marker != null && (marker.displayValue + " " + marker.displayUnits).Length > sample.Length)
				sample = marker.displayValue + " " + marker.displayUnits;
			var measure = jalrofen.drawing.svg.SvgGraphics.normalFontMeasureService;
			// Without a measure service the width is estimated at 0.55 of the size per character.
			// For example, 13 characters at size 12 give 85.8.
			var width = measure != null ? measure.measureWidth(sample, size) : sample.Length * size * 0.55;
			return new rectangle(0, 0, width, size);
		}

		public  void drawLineMarkers(IGraphics g){
			foreach (var marker in lineMarkers) {
				marker.draw (g);
			}
			// Markers are drawn once and then dropped, so layout() must run again before each
			// draw.
			lineMarkers.Clear ();
		}

		// The label the length line is laid out under (null: no line).
		public void updateWithPrimaryLabelLayout(LabelLayout layout) {
			lengthLabelLayout = layout;
		}

		// Lays the length line out beneath the primary label.
		public void layout() {
			if (lengthLabelLayout == null)
				return;
			labelHeight = lengthLabelLayout.SpacingBetweenLabels;
			// The line is two label spacings wide, centred on the label and half a spacing below
			// its centre, plus top. For example, a spacing of 13.5 gives a width of 27.
			width = 2 * labelHeight;
			left = lengthLabelLayout.center.x - width / 2;
			lineMarkers.Add (new LineMarker { y = lengthLabelLayout.center.y + labelHeight / 2 + top, x1 = left, x2 = left + width, pen = linePen });
		}
        
    }


	class LineMarker{
		public double y, x1, x2;
		Pen markerPen;

		public Pen pen{ set { markerPen = value; }}

		public Vector start { set { x1 = value.x; y = value.y; } }
		public Vector finish { set { x2 = value.x; y = value.y; } }

		// The line as a path, kept within the rectangle.
		public Path inRect(rectangle r) {
			// Clamps the line to the rectangle's x-span. If it misses the rectangle, right falls
			// below left and the path collapses to one point at left.
			var left = System.Math.Max (System.Math.Min (x1, x2), r.X);
			var right = System.Math.Min (System.Math.Max (x1, x2), r.X + r.Width);
			return new Path { points = new Vector[] { new Vector (left, y), new Vector (System.Math.Max (left, right), y) } };
		}

		public void draw(IGraphics g){
			// A marker with no pen draws nothing.
			if (markerPen == null)
				return;
			g.drawLine (new Vector (x1, y), new Vector (x2, y), markerPen );

		}
    }
}
