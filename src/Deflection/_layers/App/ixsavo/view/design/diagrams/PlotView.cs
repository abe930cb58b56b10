/*
 * Lays out and draws one data series as a filled curve over a zero axis, with value labels, a
 * ruler label, special markers, captions and an optional tick texture. Data arrive through
 * setModel, through the data setter, or through yValues followed by request_redraw. viewModelOf
 * scales the curve to [0, 1], the result goes into a new PlotViewRenderState, and relayout turns
 * it into screen paths with layoutPaths and into labels with labelsAt. drawFill, drawTexture and
 * drawLabels only read that state and the frame. Nothing is laid out until both a frame and a
 * state exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using jalrofen.app;
using jalrofen.vectors;
using jalrofen.drawing;
using jalrofen.numerics;

using beamer.common.math;
using beamer.common.render;

using jalrofen.utils;

using ixsavo.model.analytical_models;
using ixsavo.model.analytical_models.cross_section;
using ixsavo.model.analytical_models.section_properties;
using ixsavo.model.calculation;
using ixsavo.model.design.loads;
using ixsavo.model.plots;
using ixsavo.model.calculation.bnf;
using ixsavo.model;
using ixsavo.view.eurocodes;

namespace ixsavo.view.design.diagrams
{
	/// <summary>
	/// Holds everything one layout produces and the draw methods read: screen scales, paths, axis,
	/// tick grid and labels, plus the units and notation the labels are written in. setModel builds
	/// a new one; layoutPaths and relayout fill it.
	/// </summary>
	class PlotViewRenderState
	{
		/// <summary>
		/// Screen units per data unit, found as Size.X × _xscale: a frame 400 wide over x from 0 to
		/// 8 gives 50.
		/// </summary>
		public double viewXScale, viewYScale;

		public PlotLabelViewModel[] plotLabels, rulerLabels, otherSpecialLabels;
		/// <summary>
		/// vpath holds the curve's screen points. arrowGrid holds the texture's ticks, and
		/// arrowGridSign is true where the value at a tick is at or above zero.
		/// </summary>
		public Vector vpathX, vpathY, arrowGridX, arrowGridY; public Bector arrowGridSign;
		public Vector xaxisPointsX, xaxisPointsY;

		public jalrofen.config.LightweightUserUnitsFacade userUnits;
		public number_display_formatting notation;

		public bool invertedAxis;
		/// <summary>
		/// When set, drawLabels writes it through valueText as the right-side caption.
		/// </summary>
		public double? abs;

		(plot_model, plot_view_model)? _plot;

		public (plot_model, plot_view_model)? plot { [MethodImpl(MethodImplOptions.NoInlining)] get { return _plot; } [MethodImpl(MethodImplOptions.NoInlining)] set { _plot = value; } }

		/// <summary>The screen y of the value 0.</summary>
		public double axisY;
	}

	class PlotView
	{
		PlotViewRenderState renderState;
		/// <summary>
		/// Null until frame is set; before then relayout, captions and overlays do nothing.
		/// </summary>
		Vector TopLeft, Size;

		/// <summary>
		/// The two marker arrays are joined into one list of special values; null clears them.
		/// </summary>
		public ((NumericValue, NumericValue)[], (NumericValue, NumericValue)[])? specialMarkers { [MethodImpl(MethodImplOptions.NoInlining)] set { maybeSetSpecialValues(value == null ? null : value.Value.Item1.Concat(value.Value.Item2).ToArray()); } }

		public PlotViewRenderState state { get { return renderState; } [MethodImpl(MethodImplOptions.NoInlining)] private set { renderState = value; } }

		(NumericValue, NumericValue)? rulerValue;
		(NumericValue, NumericValue)[] specialValues;
		/// <summary>
		/// True when setModel got an absArrow; the tick grid then has 20 fixed intervals, whatever
		/// the width.
		/// </summary>
		bool bendingStressArrows;

		/// <summary>
		/// Taken from style and stamped onto the models that data and yValues build later.
		/// </summary>
		MeasurementType dataMeasurementType;

		/// <summary>
		/// With alpha 0, no background rectangle is drawn.
		/// </summary>
		color background;

		/// <summary>The colour behind the plot (drawn with the fill).</summary>
		public color bgColorUV { [MethodImpl(MethodImplOptions.NoInlining)] set { background = value; } }

		/// <summary>The colour of the zero axis.</summary>
		public color axisColorUV { [MethodImpl(MethodImplOptions.NoInlining)] set { axis = new Pen(value, axis?.Width ?? 1); } }

		/// <summary>Lays the labels out again (after a change of units, notation or style).</summary>
		public bool shouldRealignLabels { [MethodImpl(MethodImplOptions.NoInlining)] set { if (value) relayout(); } }

		/// <summary>The values to plot (empty: none), in the units and notation already given; the y range takes in the limit, and the symbol captions the plot when it has no caption.</summary>
		public PlotData data
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Null or empty input clears the plot but keeps the units and notation already in
				// use.
				if (value == null || value.isEmpty)
				{
					setModel(null, renderState?.userUnits, renderState?.notation ?? default);
					return;
				}
				// x is trimmed to y's length; if x is shorter, setModel's length check drops the
				// plot.
				var x = value.places;
				var y = value.y.Select(v => (double)v).ToArray();
				(double, double)? rangeY = null;
				if (value.limit is decimal l)
				{
					// The limit widens the range along with 0: y from 2 to 7 with limit 10 gives
					// (0, 10), and limit -3 gives (-3, 7).
					rangeY = (Math.Min(Math.Min(0, y.Min()), (double)l), Math.Max(Math.Max(0, y.Max()), (double)l));
				}
				// The symbol only fills an empty caption; a caption already given or set by
				// earlier data stays.
				captionText = captionText ?? value.symbol;
				setModel(new plot_model { x = new NumericVector(x.Take(y.Length).ToArray()), y = new NumericVector(y), measurementType = dataMeasurementType }, renderState?.userUnits, renderState?.notation ?? default, rangeY, value.inverted);
			}
		}

		/// <summary>Where the plot is drawn: its paths and labels are laid out in it.</summary>
		public rectangle frame { [MethodImpl(MethodImplOptions.NoInlining)] set { TopLeft = new Vector(value.x, value.y); Size = new Vector(value.width, value.height); relayout(); } }

		color fill, tickLine;
		Pen axis, line;
		/// <summary>
		/// Captions are centred this far above the frame's top.
		/// </summary>
		double spacing=5.0;
		string captionText, subcaptionText;

		bool zeroesEnabled=true, labelsEnabled=true;

		PlotSettings plotSettings = new PlotSettings();
		/// <summary>
		/// Changed in place by drawLabels, which fills in its Font; the labelSettings setter
		/// replaces it whole.
		/// </summary>
		label_settings labelSet;

		public color fillColor { [MethodImpl(MethodImplOptions.NoInlining)] set { fill = value; } }
		public color tickLineColor { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public Pen axisPen { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public Pen linePen { [MethodImpl(MethodImplOptions.NoInlining)] set { line = value; } }
		public double diagramSpacing { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string caption { [MethodImpl(MethodImplOptions.NoInlining)] set { captionText = value; } }
		public string subcaption { [MethodImpl(MethodImplOptions.NoInlining)] set { subcaptionText = value; } }
		public bool enableZeroes { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public bool enableLabels { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public PlotSettings settings { [MethodImpl(MethodImplOptions.NoInlining)] set { plotSettings = value; } }
		public label_settings labelSettings { [MethodImpl(MethodImplOptions.NoInlining)] set { labelSet = value; } }

		label_settings rulerLabelSettings { [method:MethodImpl (MethodImplOptions.NoInlining)] get; }
		label_settings loadLabelSettings { [method:MethodImpl(MethodImplOptions.NoInlining)] get; }


		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setModel (
			plot_model? model,
			jalrofen.config.LightweightUserUnitsFacade userUnits,
			jalrofen.app.number_display_formatting notation,
			(double,double)? rangeY=null, bool inverted=false, 
			double? absArrow=null,
			double? abs=null)
		{
			// Each call makes a new state, so earlier labels and paths are gone until relayout
			// rebuilds them.
			var s = new PlotViewRenderState { userUnits = userUnits, notation = notation, invertedAxis = inverted, abs = abs };
			// A plot needs at least two points and equal counts of x and y; otherwise the state
			// has no plot and only the background is drawn.
			if (model is plot_model m && m.x != null && m.y != null && m.x.Length > 1 && m.x.Length == m.y.Length)
			{
				s.plot = (m, viewModelOf(m, rangeY));
			}
			renderState = s;
			// Only whether absArrow is given matters; its value is not kept.
			bendingStressArrows = absArrow != null;
			relayout();
		}

		/// <summary>Takes the user's units and notation and what the plotted values measure: the labels read in them.</summary>
		public void style(jalrofen.config.LightweightUserUnitsFacade userUnits, number_display_formatting notation, MeasurementType measurementType)
		{
			dataMeasurementType = measurementType;
			// The existing state is kept, so the plot survives a change of units.
			var s = renderState ?? new PlotViewRenderState();
			s.userUnits = userUnits;
			s.notation = notation;
			if (s.plot is (plot_model m, plot_view_model vm))
			{
				m.measurementType = measurementType;
				// The tuple is stored back so that later reads of s.plot see the new measurement
				// type.
				s.plot = (m, vm);
			}
			renderState = s;
			relayout();
		}

		/// <summary>The curve normalized to [0, 1] on both axes (y over the range given, else over its values and 0), and its extremes.</summary>
		static plot_view_model viewModelOf(plot_model m, (double, double)? rangeY)
		{
			double xMin = m.x.Min.value, xMax = m.x.Max.value;
			// Without a given range, y spans its own values and 0: y from 3 to 9 gives 0 to 9 and
			// a yscale of 1/9.
			double yMin = rangeY?.Item1 ?? Math.Min(0, m.y.Min.value), yMax = rangeY?.Item2 ?? Math.Max(0, m.y.Max.value);
			// A zero span gets scale 1, so a constant series maps to 0 instead of dividing by
			// zero.
			var xscale = xMax > xMin ? 1 / (xMax - xMin) : 1;
			var yscale = yMax > yMin ? 1 / (yMax - yMin) : 1;
			int iMax = 0, iMin = 0;
			// Strict comparisons keep the first index of each extreme.
			for (var i = 1; i < m.y.Length; i++)
			{
				if (m.y[i] > m.y[iMax]) iMax = i;
				if (m.y[i] < m.y[iMin]) iMin = i;
			}
			// The zero axis's scaled height: a range of -2 to 6 puts it at 0.25.
			var axisN = (0 - yMin) * yscale;
			return new plot_view_model
			{
				_xscale = xscale,
				_yscale = yscale,
				xMin = xMin,
				xMax = xMax,
				ymin = yMin,
				unitSemantic = m.measurementType.ToString(),
				autoCriticalPoints = new[] { new NumericVector(new[] { m.x[iMax], m.y[iMax] }), new NumericVector(new[] { m.x[iMin], m.y[iMin] }) },
				normalizedXPath = new Vector(m.x.Length, i => (m.x[i].value - xMin) * xscale),
				normalizedYPath = new Vector(m.y.Length, i => (m.y[i].value - yMin) * yscale),
				normalizedAxis = new Vector(0, axisN, 1, axisN),
				plotXEndPoints = new Vector(0, (m.y[0].value - yMin) * yscale, 1, (m.y[m.y.Length - 1].value - yMin) * yscale),
			};
		}

		void relayout()
		{
			// Without both a state and a frame nothing is laid out, and the previous arrays stay.
			if (renderState == null || Size == null)
			{
				return;
			}
			layoutPaths(renderState, TopLeft, Size, bendingStressArrows);
			// Distinct merges the two critical points when they are the same point, as for a
			// constant series, so only one label is made.
			renderState.plotLabels = labelsAt(renderState, renderState.plot?.Item2.autoCriticalPoints?.Select(p => (p[0], p[1])).Distinct().ToArray(), labelSet, false);
			renderState.rulerLabels = labelsAt(renderState, rulerValue == null ? null : new[] { rulerValue.Value }, rulerLabelSettings, true);
			renderState.otherSpecialLabels = labelsAt(renderState, specialValues, loadLabelSettings, true);
		}

		/// <summary>A label for each (x, value): the value in the user's unit and notation, just beyond the curve at x.</summary>
		static PlotLabelViewModel[] labelsAt(PlotViewRenderState state, (NumericValue, NumericValue)[] points, label_settings settings, bool special)
		{
			// Returns an empty array, so the draw loops need no null case for it.
			if (points == null || state.plot == null)
			{
				return new PlotLabelViewModel[0];
			}
			var vm = state.plot.Value.Item2;
			return points.Select(p => {
				var sx = state.xaxisPointsX[0] + (p.Item1.value - vm.xMin) * state.viewXScale;
				// Example: axisY 200, viewYScale 10 and value 3 give sy 170, above the axis; with
				// an inverted axis, sy is 230, below it.
				var sy = state.axisY - (state.invertedAxis ? -1 : 1) * p.Item2.value * state.viewYScale;
				// The box is 80 by 14, centred on sx, and sits 16 above the point or 2 below it.
				var above = sy <= state.axisY;
				return new PlotLabelViewModel
				{
					Text = valueText(state, p.Item2.value, state.plot.Value.Item1.measurementType),
					screenPoint = new Vector(sx, sy),
					frame = new rectangle(sx - 40, above ? sy - 16 : sy + 2, 80, 14),
					isZero = p.Item2.value == 0,
					IsSpecial = special,
					labelSettings = settings,
					layoutOnTop = above,
				};
			}).ToArray();
		}

		/// <summary>A value kept in internal units, in the user's unit for its measurement type, with the unit's label.</summary>
		static string valueText(PlotViewRenderState state, double value, MeasurementType type)
		{
			// With no units, or for a type that has no conversions, the bare number is written
			// without a unit.
			if (state.userUnits == null || !UnitConversions.unitsByType.ContainsKey(type))
			{
				return state.notation.format(value);
			}
			var units = state.userUnits.unitFor(type);
			// The value is converted from internal units to the user's unit, and the unit's label
			// follows after a space.
			return state.notation.format(state.userUnits.displayValue(value, type, false)) + " " + state.userUnits.labelFor(units);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void maybeSetRulerValue ((NumericValue, NumericValue)? ruler)
		{
			rulerValue = ruler;
			relayout();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void maybeSetSpecialValues ((NumericValue, NumericValue)[] others)
		{
			specialValues = others;
			relayout();
		}
		        
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void drawFill (PlotViewRenderState _state, IGraphics g) { renderFill(_state, g); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void drawTexture(PlotViewRenderState _state, IGraphics g)
		{
			// Nothing is drawn without a plot, a tick grid and the texture flag.
			if (_state?.plot == null || _state.arrowGridX == null || !plotSettings.lineFillTextureEnabled)
			{
				return;
			}
			var pen = new Pen(tickLine, 1);
			for (var i = 0; i < _state.arrowGridX.Length; i++)
			{
				var positive = _state.arrowGridSign[i];
				// Each tick is kept or dropped by its value's sign and the matching flag.
				if (positive ? !plotSettings.lineFillTexturePositive : !plotSettings.lineFillTextureNegative)
				{
					continue;
				}
				// Each tick runs from the axis to the curve.
				g.DrawLine(pen, _state.arrowGridX[i], _state.axisY, _state.arrowGridX[i], _state.arrowGridY[i]);
			}
			// Arrowheads are drawn at the grid points without regard to the sign flags.
			if (plotSettings.lineFillTextureArrowHeads)
			{
				drawBendingStressArrows(g, _state);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void drawLabels(PlotViewRenderState _state, IG graphicsFactory, IGraphics g, HashSet<string> labeledZeros, bool drawRightSideCaption)
		{
			if (_state == null)
			{
				return;
			}
			// The font is filled in once, in the stored settings, so later labels and captions
			// reuse it.
			if (labelSet.Font == null && graphicsFactory != null)
			{
				labelSet.Font = new Font(graphicsFactory.FontFamily, 11);
			}
			// Only the critical-point labels depend on labelsEnabled; ruler and special labels are
			// always drawn.
			if (labelsEnabled)
			{
				drawLabelVerticalLineOverlays(_state, g, _state.plotLabels, false);
				drawLabelViews(g, _state.plotLabels, labeledZeros);
			}
			// Lines go down before their labels so the labels sit on top; ruler labels get
			// full-height lines.
			drawLabelVerticalLineOverlays(_state, g, _state.rulerLabels, true);
			drawSpecialLabelViews(g, _state.rulerLabels, labeledZeros);
			drawSpecialLabelViews(g, _state.otherSpecialLabels, labeledZeros);
			if (TopLeft != null)
			{
				// The caption is centred spacing above the frame, with the abs value on the right.
				renderCaptions(g, captionText, drawRightSideCaption, TopLeft.Y - spacing, TopLeft.X, TopLeft.X + Size.X, subcaptionText, _state.abs == null ? null : valueText(_state, _state.abs.Value, _state.plot?.Item1.measurementType ?? MeasurementType.None));
			}
		}
		
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		static void layoutPaths (PlotViewRenderState state, Vector _topLeft, Vector Size, bool bendingStressArrows)
		{
			// Without a plot there are no paths, and renderFill then draws only the background.
			if (state.plot == null)
			{
				state.vpathX = state.vpathY = null;
				return;
			}
			var (m, vm) = state.plot.Value;
			var yRange = 1 / vm._yscale;
			state.viewXScale = Size.X * vm._xscale;
			state.viewYScale = Size.Y * vm._yscale;
			// y grows downwards on screen; an inverted axis draws positive values below it
			Func<double, double> screenY = n => _topLeft.Y + (state.invertedAxis ? n : 1 - n) * Size.Y;
			state.vpathX = new Vector(vm.normalizedXPath.Length, i => _topLeft.X + vm.normalizedXPath[i] * Size.X);
			state.vpathY = new Vector(vm.normalizedYPath.Length, i => screenY(vm.normalizedYPath[i]));
			state.axisY = screenY(vm.normalizedAxis[1]);
			state.xaxisPointsX = new Vector(_topLeft.X, _topLeft.X + Size.X);
			state.xaxisPointsY = new Vector(state.axisY, state.axisY);

			// the texture's grid: one tick every ARROW_GRID_SIZE points (or 20 arrows when they show bending stress), at the curve's value there
			var count = bendingStressArrows ? 20 : Math.Max(2, (int)(Size.X / 20));
			var xs = new double[count + 1];
			var ys = new double[count + 1];
			var signs = new bool[count + 1];
			for (var k = 0; k <= count; k++)
			{
				var n = (double)k / count;
				// The loop below finds the first path point at or past n, starting at 1 and capped
				// at the last index, so j − 1 and j bracket n.
				var j = 1;
				while (j < vm.normalizedXPath.Length - 1 && vm.normalizedXPath[j] < n) j++;
				var x0 = vm.normalizedXPath[j - 1]; var x1 = vm.normalizedXPath[j];
				// t is clamped to [0, 1], and a zero-width segment takes its right end: x0 0.2, x1
				// 0.4 and n 0.25 give t 0.25.
				var t = x1 > x0 ? Math.Min(1, Math.Max(0, (n - x0) / (x1 - x0))) : 1;
				var ny = vm.normalizedYPath[j - 1] + (vm.normalizedYPath[j] - vm.normalizedYPath[j - 1]) * t;
				xs[k] = _topLeft.X + n * Size.X;
				ys[k] = screenY(ny);
				// The sign compares scaled values, so it follows the value's sign and not which
				// side of the screen the tick is on.
				signs[k] = ny >= vm.normalizedAxis[1];
			}
			state.arrowGridX = new Vector(xs);
			state.arrowGridY = new Vector(ys);
			state.arrowGridSign = new Bector(signs);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void renderCaptions (IGraphics g, string text, bool drawRightSideCaption, double yCenterline, double xCenterline, double xCenterline2, string subcaption=null, string textRight=null)
		{
			// Falls back to Helvetica 11 while the label settings have no font.
			var font = labelSet.Font ?? new Font("Helvetica", 11);
			var brush = new SolidBrush(labelSet.Foreground);
			if (text != null)
			{
				g.DrawString(text, font, brush, xCenterline, yCenterline, HorizontalAlignment.Left, VerticalAlignment.Center);
			}
			if (subcaption != null)
			{
				// The subcaption sits one font size plus 2 below the caption.
				g.DrawString(subcaption, font, new SolidBrush(plotSettings.subcaptionColor), xCenterline, yCenterline + font.Size + 2, HorizontalAlignment.Left, VerticalAlignment.Center);
			}
			if (drawRightSideCaption && textRight != null)
			{
				g.DrawString(textRight, font, brush, xCenterline2, yCenterline, HorizontalAlignment.Right, VerticalAlignment.Center);
			}
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void renderFill (PlotViewRenderState _state, IGraphics g)
		{
			if (background.A > 0 && TopLeft != null)
			{
				g.FillRectangle(new SolidBrush(background), TopLeft.X, TopLeft.Y, Size.X, Size.Y);
			}
			if (_state?.vpathX == null)
			{
				return;
			}
			var n = _state.vpathX.Length;
			var points = Enumerable.Range(0, n).Select(i => new point(_state.vpathX[i], _state.vpathY[i])).ToArray();
			var area = new GraphicsPath();
			// The outline starts and ends on the axis below the first and last points, so the fill
			// covers the area between the curve and the zero axis.
			area.AddLines(new point(_state.vpathX[0], _state.axisY));
			area.AddLines(points);
			area.AddLines(new point(_state.vpathX[n - 1], _state.axisY));
			area.CloseFigure();
			g.FillPath(new SolidBrush(fill), area);

			// The axis and the curve are drawn after the fill, so they stay visible on top of it.
			if (axis != null)
			{
				g.DrawLine(axis, _state.xaxisPointsX[0], _state.xaxisPointsY[0], _state.xaxisPointsX[1], _state.xaxisPointsY[1]);
			}
			if (line != null)
			{
				var curve = new GraphicsPath();
				curve.AddLines(points);
				g.DrawPath(line, curve);
			}
		}
		

		#region draw overlays, etc.

		[MethodImpl(MethodImplOptions.NoInlining)]
		void drawLabelViews(IGraphics g, PlotLabelViewModel[] labels, HashSet<string> labeledZeros)
		{
			if (labels == null)
			{
				return;
			}
			foreach (var label in labels)
			{
				// A zero label is skipped when zeroes are off, or when its text is already in the
				// shared set; two plots with the same zero text draw it only once.
				if (label.isZero && (!zeroesEnabled || (labeledZeros != null && !labeledZeros.Add(label.Text))))
				{
					continue;
				}
				drawLabel(g, label);
			}
		}

		void drawLabel(IGraphics g, PlotLabelViewModel label)
		{
			var settings = label.labelSettings;
			// Uses the label's own font first, then the plot's, then Helvetica 11.
			var font = settings.Font ?? labelSet.Font ?? new Font("Helvetica", 11);
			if (settings.Background != null)
			{
				g.FillRoundedRectangle(settings.Background, label.frame.x, label.frame.y, label.frame.width, label.frame.height, settings.cornerRadius);
			}
			if (settings.Border != null)
			{
				g.DrawRoundedRectangle(settings.Border, label.frame.x, label.frame.y, label.frame.width, label.frame.height, settings.cornerRadius);
			}
			g.DrawString(label.Text, font, new SolidBrush(settings.Foreground), label.frame.x + label.frame.width / 2, label.frame.y + label.frame.height / 2, HorizontalAlignment.Center, VerticalAlignment.Center);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void drawSpecialLabelViews (IGraphics g, PlotLabelViewModel[] labels, HashSet<string> labeledZeros)
		{
			if (labels == null)
			{
				return;
			}
			foreach (var label in labels)
			{
				// Special labels are always drawn, but they register their zero text so that plot
				// labels with the same text drawn later are skipped.
				if (labeledZeros != null && label.isZero)
				{
					labeledZeros.Add(label.Text);
				}
				drawLabel(g, label);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void drawLabelVerticalLineOverlays (PlotViewRenderState state, IGraphics g, PlotLabelViewModel[] labels, bool drawBackgroundLine)
		{
			if (labels == null || TopLeft == null)
			{
				return;
			}
			var pen = new Pen(tickLine, 1);
			foreach (var label in labels)
			{
				var x = label.screenPoint.X;
				// Ruler lines span the frame's height; other labels get a line from the axis to
				// their point.
				if (drawBackgroundLine)
				{
					g.DrawLine(pen, x, TopLeft.Y, x, TopLeft.Y + Size.Y);
				}
				else
				{
					g.DrawLine(pen, x, state.axisY, x, label.screenPoint.Y);
				}
			}
		}

		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		void drawBendingStressArrows (IGraphics g, PlotViewRenderState _state)
		{
			var pen = new Pen(tickLine, 1);
			for (var i = 0; i < _state.arrowGridX.Length; i++)
			{
				var x = _state.arrowGridX[i];
				var y = _state.arrowGridY[i];
				// Ticks within 4 of the axis get no head, since it would sit on the axis line.
				if (Math.Abs(y - _state.axisY) < 4)
				{
					continue;
				}
				var d = y > _state.axisY ? -3 : 3; // the head points at the curve
				// Two strokes of 3 that meet at the tick's end form the head.
				g.DrawLine(pen, x - 3, y + d, x, y);
				g.DrawLine(pen, x + 3, y + d, x, y);
			}
	    }

		/// <summary>How a group's stress plot takes its values: the plot it draws in, its label style and the conversions of its heights and limits.</summary>
		internal class internal_stress_plot_delegate
		{
			public string name;
			public PlotView view;
			public Func<double, double> factor, limit;

			/// <summary>
			/// Stores the plot and returns this, so Med can follow in the same chain.
			/// </summary>
			public internal_stress_plot_delegate Välj(PlotView plot) { view = plot; return this; }

			/// <summary>
			/// Applies a label setting only when one is given, but always replaces factor and
			/// limit, so leaving them out clears them.
			/// </summary>
			public PlotView Med(label_settings? labelSetting = null, Func<double, double> set_factor = null, Func<double, double> set_limit = null)
			{
				if (labelSetting != null) view.labelSettings = labelSetting.Value;
				factor = set_factor;
				limit = set_limit;
				return view;
			}
		}

		/// <summary>The plot as a node of the diagrams' layers.</summary>
		public PlotView node => this;

		/// <summary>The values by row: (row, value).</summary>
		public List<Vector> yValues { set { pendingModel = new plot_model { x = new NumericVector(value.Select(v => v.x).ToArray()), y = new NumericVector(value.Select(v => v.y).ToArray()), measurementType = dataMeasurementType }; } }

		/// <summary>
		/// Filled by yValues and used up by request_redraw.
		/// </summary>
		plot_model? pendingModel;

		/// <summary>The labelled strips along the plot, (label, (first row, last row)): the first one captions the plot.</summary>
		public (string, Vector)[] stripYValuesAndIndices { set { captionText = value.Length == 0 ? null : value[0].Item1; } }

		/// <summary>Takes the values given since the last redraw and lays the plot out again.</summary>
		public void request_redraw()
		{
			// The pending model takes the units and notation in use and is then cleared, so a
			// second redraw does not apply it again.
			if (pendingModel != null) setModel(pendingModel, renderState?.userUnits, renderState?.notation ?? default);
			pendingModel = null;
			relayout();
		}
	}
}
