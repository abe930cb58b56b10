/*
 * Abstract base for diagrams checked against limits. Subclasses name the caption, subcaption,
 * diagram kind and measurement type. The base adds the header labels, styles the plot from the
 * theme and user units, paints the plot below a 56-unit caption band and forwards diagram updates
 * to a PlotViewGroupHelper. The helper owns the main plot, a second plot, the limit-line plots and
 * the excess plots, and picks the limits and data series for the diagram kind from each update. It
 * also holds zoom scales, grid lines along the beam, range captions and stress limit-line plots.
 */
using jalrofen.numerics;
using jalrofen.vectors;
using jalrofen.drawing;
using Foundation;
using jalrofen.view;
using jalrofen.view.Constraints;

using ixsavo.model.calculation;
using ixsavo.model.cases;
using ixsavo.model.sections;
using ixsavo.model.materials;
using ixsavo.model.units;
using beamer.common;
using beamer.common.render;
using ixsavo.model.beam;
using ixsavo.model.lateral;
using ixsavo.model.acceleration;
using ixsavo.model.forces;
using ixsavo.model.gravity;
using ixsavo.model.torsion;
using ixsavo.model.deflection;
using ixsavo.model.shear;
using beamer.crosssection.info;

using ixsavo.view.design.editor.diagrams.rendering;
using ixsavo.view.design.diagrams;
using ixsavo.view.design.controller.selectedLoad;
using System;
using System.Linq;
using PlotView = ixsavo.view.design.diagrams.PlotView;

namespace ixsavo.view.design.editor.diagrams.components
{
    // Base view for diagrams that show results against their allowable limits.
    abstract class DiagramViewWithLimits : DiagramView
    {
        #region Important Properties
        protected abstract string caption { get; }
        protected abstract string subcaption { get; }
        /// <summary>
        /// Getter-only, so it can be set only by the constructor below or replaced by a subclass
        /// override.
        /// </summary>
        protected virtual ixsavo.view.design.diagrams.PlotSettings settings { get; }
        /// <summary>Which diagram this is: it picks the limits and data the plot takes from an update.</summary>
        protected abstract diagram_props props { get; }
        /// <summary>What the diagram's values measure: its labels read in the user's unit for it.</summary>
        protected abstract MeasurementType measurementType { get; }
        #endregion

        #region User Interface Elements
        /// <summary>
        /// Subclass constructors may replace this helper; plot reads through it, so create and
        /// style always reach the current one.
        /// </summary>
        protected PlotViewGroupHelper groupHelper;

        /// <summary>The caption and subcaption above the plot.</summary>
        protected readonly PortableLabelView headerLabelView = new PortableLabelView(), subcaptionLabelView = new PortableLabelView();
        protected readonly PortableGroupView headerLabelCell = new PortableGroupView();

        /// <summary>The diagram's plot.</summary>
        protected ixsavo.view.design.diagrams.PlotView plot => groupHelper.plot;

        protected DiagramViewWithLimits()
        {
            // Gives every diagram default plot settings and a helper with a plain PlotView until a
            // subclass supplies another.
            settings = new ixsavo.view.design.diagrams.PlotSettings();
            groupHelper = new PlotViewGroupHelper();
        }
        #endregion

        #region Style, Layout

        public override void create()
        {
            base.create();
            addSubviews(headerLabelCell);
            headerLabelCell.addSubviews(headerLabelView, subcaptionLabelView);
            // Settings are attached once at create, so settings that change later are not passed
            // on to the plot.
            plot.settings = settings;
        }

        public override void style()
        {
            // The plot formats its values in the user's units and notation for this diagram's
            // measurement type.
            plot.style(userUnits, notation, measurementType);
            plot.fillColor = theme.plotFillColor;
            plot.linePen = new Pen(theme.plotLineColor, theme.plotViewLine);
            plot.labelSettings = new label_settings { Foreground = theme.plotLabelColor };
            // The axis colour must be stored in curveData before groupHelper.style copies it into
            // the plots.
            groupHelper.curveData.axisColor = theme.plotLineColor;
            plot.shouldRealignLabels = true;

            groupHelper.style();

            headerLabelView.Text = caption;
            subcaptionLabelView.Text = subcaption;
            view.caption.text = caption; // the card paints its name and symbol
            view.subcaption.text = subcaption;

            headerLabelCell.LayoutSubviews();
        }

        /// <summary>The plot fills the card below its captions: its fill, texture and the labels of its extremes.</summary>
        protected override void paintPlot(IGraphics g, rectangle card)
        {
            // Example: a card 200 tall gets a plot 144 tall starting at y 56. A card 56 or less
            // tall draws no plot.
            const double captionsHeight = 56;
            if (card.height <= captionsHeight) return;
            plot.frame = new rectangle(0, captionsHeight, card.width, card.height - captionsHeight);
            // The fill goes first, then the texture over it, with the labels of the extremes drawn
            // last on top.
            plot.drawFill(plot.state, g);
            plot.drawTexture(plot.state, g);
            plot.drawLabels(plot.state, null, g, new System.Collections.Generic.HashSet<string>(), true);
        }

        #endregion

        #region Update Methods

        public void receivePropsUpdate(ixsavo.view.design.controller.diagrams_update update)
        {
            // The diagram kind tells the helper which limits and series to take from the update.
            groupHelper.receivePropsUpdate(update, props);
        }

        #endregion
    }

    /// <summary>
    /// Groups a diagram's plots: the main plot and a second one, limit lines on each side and
    /// excess plots for two directions, plus grid, zoom and range state shared with the diagrams
    /// area.
    /// </summary>
    internal class PlotViewGroupHelper
    {
        public readonly ixsavo.view.design.diagrams.PlotView plot;
        public readonly ixsavo.view.design.diagrams.PlotView plot2;
        /// <summary>
        /// Limit lines are horizontal: each is two points at one constant value.
        /// </summary>
        readonly ixsavo.view.design.diagrams.PlotView limitPos, limitNeg;
        readonly ixsavo.view.design.diagrams.PlotView excessPos, excessNeg;
        readonly ixsavo.view.design.diagrams.PlotView excessPos2, excessNeg2;

        /// <summary>The colours of the plots' background and axis.</summary>
        public (color bgColor, color axisColor) curveData;

        /// <summary>
        /// Without a given plot, the group draws its main data in a plain PlotView.
        /// </summary>
        public PlotViewGroupHelper() : this(new ixsavo.view.design.diagrams.PlotView())
        {
        }

        /// <summary>A group drawing its main data in the given plot (a diagram's own kind of plot).</summary>
        public PlotViewGroupHelper(ixsavo.view.design.diagrams.PlotView plot)
        {
            // Only the main plot can come from outside; every other plot is always made here.
            this.plot = plot;
            plot2 = new ixsavo.view.design.diagrams.PlotView();
            limitPos = new ixsavo.view.design.diagrams.PlotView();
            limitNeg = new ixsavo.view.design.diagrams.PlotView();
            excessPos = new ixsavo.view.design.diagrams.PlotView();
            excessNeg = new ixsavo.view.design.diagrams.PlotView();
            excessPos2 = new ixsavo.view.design.diagrams.PlotView();
            excessNeg2 = new ixsavo.view.design.diagrams.PlotView();
        }

        // Method: Style
        // Style these PlotView members and wire up color usage.
        public void style()
        {
            // Only the main and second plots get the colours; limit and excess plots keep their
            // own.
            plot.bgColorUV = curveData.bgColor;
            plot2.bgColorUV = curveData.bgColor;

            plot.axisColorUV = curveData.axisColor;
            plot2.axisColorUV = curveData.axisColor;
        }

        // Method: Receive update
        // Pass the horizontal values to our PlotViews.
        public void receivePropsUpdate(ixsavo.view.design.controller.diagrams_update update, diagram_props props)
        {
            // Both limits stay null for any kind without a case below, such as slope, and then the
            // limit plots get empty data.
            decimal? limitNeg = null;
            decimal? limitPos = null;
            // Only bending and deflection build their plots from baseData and limit lines with
            // this flag set; the other kinds pass true directly.
            bool usesXAxis = (props == diagram_props.bending || props == diagram_props.deflection);
            switch (props)
            {
                case diagram_props.bending:
                    limitNeg = update.beam.bending.limitNeg.v;
                    limitPos = update.beam.bending.limitPos.v;
                    break;
                case diagram_props.deflection:
                    limitNeg = update.beam.deflection.limitYNeg.v;
                    limitPos = update.beam.deflection.limitYPos.v;
                    break;
                case diagram_props.lateral:
                    limitNeg = update.beam.lateral.limitNeg.v;
                    limitPos = update.beam.lateral.limitPos.v;
                    break;
                case diagram_props.acceleration:
                    limitNeg = update.beam.acceleration.limitNeg.v;
                    limitPos = update.beam.acceleration.limitPos.v;
                    break;
                case diagram_props.gravity:
                    limitNeg = update.beam.gravity.limitNeg.v;
                    limitPos = update.beam.gravity.limitPos.v;
                    break;
                // Torsion and shear build both lines from the single stored limitNeg value, one of
                // them negated. Example: a stored 50 gives lines at 50 and -50.
                case diagram_props.torsion:
                    limitPos = update.beam.torsion.limitNeg.v;
                    limitNeg = -update.beam.torsion.limitNeg.v;
                    break;
                case diagram_props.shear:
                    limitNeg = -update.beam.shear.limitNeg.v;
                    limitPos = update.beam.shear.limitNeg.v;
                    break;
            }
            // Lines are drawn only when both limits exist.
            if (limitNeg != null && limitPos != null)
            {
                // The line runs a little past the data ends. Example: an x axis from 1000 to 6000
                // gives 999 and 6006. An x of 0 stays 0. update.xAxis must have at least one
                // value.
                this.limitNeg.data = new PlotData(false, usesXAxis, new decimal[] { update.xAxis[0] * 0.999m, update.xAxis[(update.xAxis.Length - 1)] * 1.001m }, new decimal[] { limitNeg.Value, limitNeg.Value });
                this.limitPos.data = new PlotData(false, usesXAxis, new decimal[] { update.xAxis[0] * 0.999m, update.xAxis[(update.xAxis.Length - 1)] * 1.001m }, new decimal[] { limitPos.Value, limitPos.Value });
            }
            else
            {
                this.limitNeg.data = new PlotData();
                this.limitPos.data = new PlotData();
            }
            // Used by bending and acceleration; the other kinds build their own data from the x
            // axis.
            PlotData baseData = new PlotData(false, usesXAxis, update.xAxis, null);
            switch (props)
            {
                case diagram_props.bending:
                    excessNeg.data = update.bendingExcessNeg;
                    excessPos.data = update.bendingExcessPos;
                    excessNeg2.data = new PlotData();
                    excessPos2.data = new PlotData();
                    plot.data = baseData.withLabels(update.bendingStressData, update.bendingStressLimit, "σ");
                    break;
                case diagram_props.deflection:
                    excessNeg.data = update.deflectionYExcess;
                    excessNeg2.data = new PlotData();
                    excessPos.data = update.deflectionZExcess;
                    excessPos2.data = new PlotData();
                    // The Y direction goes in the main plot and Z in the second, each labelled
                    // with its unused capacity. Only this case sets plot2, so other kinds leave
                    // plot2 as it was.
                    plot.data = new PlotData(false, true, update.xAxis, null).withLabels(update.deflectionYData, update.deflectionYUnusedCapacity, "υy");
                    plot2.data = new PlotData(false, true, update.xAxis, null).withLabels(update.deflectionZData, update.deflectionZUnusedCapacity, "υz");
                    // The overlay flag is true only when Z data has values; null Z data gives
                    // false. The change reaches DeflectionDiagramView through its event.
                    if (plot is DeflectionDiagramUIView deflectionPlot) deflectionPlot.hasResultsForOverlay = update.deflectionZData?.Length > 0;
                    break;
                case diagram_props.lateral:
                    excessNeg.data = update.lateralExcessNeg;
                    excessNeg2.data = new PlotData();
                    excessPos.data = update.lateralExcessPos;
                    excessPos2.data = new PlotData();
                    plot.data = new PlotData(false, true, update.xAxis, null).withLabels(update.lateralData, update.lateralStressLimit, "σloc");
                    break;
                case diagram_props.acceleration:
                    excessNeg.data = update.accelerationExcessNeg;
                    excessNeg2.data = new PlotData();
                    excessPos.data = update.accelerationExcessPos;
                    excessPos2.data = new PlotData();
                    plot.data = baseData.withLabels(update.accelerationStressData, update.accelerationStressLimit, "aav");
                    break;
                case diagram_props.gravity:
                    excessNeg.data = update.gravityExcessNeg;
                    excessNeg2.data = new PlotData();
                    excessPos.data = update.gravityExcessPos;
                    excessPos2.data = new PlotData();
                    plot.data = new PlotData(false, true, update.xAxis, null).withLabels(update.gravityStressData, update.gravityStressLimit, "grav");
                    break;
                case diagram_props.shear:
                    excessPos.data = update.shearExcessPos;
                    excessNeg.data = update.shearExcessNeg;
                    excessNeg2.data = new PlotData();
                    excessPos2.data = new PlotData();
                    plot.data = new PlotData(false, true, update.xAxis, null).withLabels(update.shearData, update.shearStressLimit, "ζ");
                    break;
                case diagram_props.slope:
                    // All four excess plots share one empty PlotData, and the slope plot gets no
                    // limit label.
                    excessNeg.data = excessPos.data = excessNeg2.data = excessPos2.data = new PlotData();
                    plot.data = new PlotData(false, true, update.xAxis, null).withLabels(update.slopeData, null, "θ");
                    break;
                case diagram_props.torsion:
                    excessNeg.data = update.torsionExcessNeg;
                    excessNeg2.data = new PlotData();
                    excessPos.data = update.torsionExcessPos;
                    excessPos2.data = new PlotData();
                    plot.data = new PlotData(false, true, update.xAxis, null).withLabels(update.torsionData, update.torsionStressLimit, "τ");
                    break;
            }
        }

		readonly ixsavo.view.design.editor.DesignDiagramsView diagrams;
		/// <summary>
		/// Keeps the diagrams area so scale changes can redraw it.
		/// </summary>
		public PlotViewGroupHelper(ixsavo.view.design.editor.DesignDiagramsView diagrams) : this() { this.diagrams = diagrams; }
		public jalrofen.config.LightweightUserUnitsFacade userUnits { get; set; }
		/// <summary>
		/// Both scales start at 1, meaning no zoom.
		/// </summary>
		public double focalScale { get; private set; } = 1;
		public double anchorScale { get; private set; } = 1;
		/// <summary>Gives the group's colors to its plots.</summary>
		public void cascadeProperties() => style();
		/// <summary>
		/// Steps compound: +10 multiplies the scale by 1.1, and twice gives 1.21; -10 multiplies by
		/// 0.9. A redraw follows only when the group has a diagrams area.
		/// </summary>
		public void adjustFocalScaleByPercentSteps(double steps) { focalScale *= 1 + steps / 100; diagrams?.invalidate(); }
		public void adjustAnchorScaleByPercentSteps(double steps) { anchorScale *= 1 + steps / 100; diagrams?.invalidate(); }
		/// <summary>The results the diagrams draw, and the two rulers under them (null: not shown).</summary>
		public ixsavo.model.calculation.full_results diagramsModel { get; set; }
		public ixsavo.view.design.bottomruler.PlotRulerView.Model loadsRulerModel { get; set; }
		public ixsavo.view.design.bottomruler.DiagramsRulerView.Model diagramsRulerModel { get; set; }
		/// <summary>The grid along the beam (internal units): the notation's major divisions of the beam, and each of them in its minor ones.</summary>
		public double[] getMajorGridLines() => gridLines(userUnits?.notation.major_grad_ruler_tics ?? 10);
		/// <summary>
		/// Minor lines are major divisions times minor divisions; the defaults of 10 and 5 give 50.
		/// </summary>
		public double[] getMinorGridLines() => gridLines((userUnits?.notation.major_grad_ruler_tics ?? 10) * (userUnits?.notation.minor_grad_ruler_tics ?? 5));
		double[] gridLines(int n)
		{
			// diagramsModel must be set, since it is read without a null check; a missing summary
			// gives length 0.
			var length = diagramsModel.summary?.beamLength ?? 0;
			// Gives n+1 places from 0 to the beam length. Example: length 6000 and n 10 give 0,
			// 600, ..., 6000. An empty array comes back when the length is not positive.
			return length > 0 ? System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.Range(0, n + 1), i => length * i / n)) : new double[0];
		}
		/// <summary>Whether the gap between two major grid lines (places along the beam) is wide enough on screen for their labels.</summary>
		public bool isMajorGridWideEnoughToDisplayLabels(double left, double right)
		{
			var length = diagramsModel.summary?.beamLength ?? 0;
			// The gap's share of the beam, times the diagram area width and anchorScale, must be
			// at least 40. Example: gap 600 of 6000 on 800 wide at scale 1 gives 80, so labels
			// fit. Without a diagrams area the width is 0, giving false.
			return length > 0 && (right - left) / length * (diagrams?.diagramArea.width ?? 0) * anchorScale >= 40;
		}

		public string titleText;
		/// <summary>
		/// Range ends for all values and for the values on each side of zero.
		/// </summary>
		public value_with_units rangeMin, rangeMax, rangeMin_notNeg, rangeMax_notNeg, rangeMin_notPos, rangeMax_notPos;
		public string unitName;
		/// <summary>Where the caption and the range captions stand.</summary>
		public Vector titleOrigin, rangeOrigin;

		public void absTitle(Vector at) => titleOrigin = at;
		public void rangeAbsBottom(Vector at) => rangeOrigin = at;

		/// <summary>The plots of the largest and of the smallest values, how each takes its values, and each one's limit lines.</summary>
		public readonly PlotView[] plotViews;
		public readonly PlotView.internal_stress_plot_delegate[] allPlots;
		public readonly limitLinePoints[][] plotLimitViews;

		/// <summary>
		/// Names the given delegate and a fresh one the same, pairs them with plot and plot2, and
		/// gives each plot one limit line.
		/// </summary>
		public PlotViewGroupHelper(string name, PlotView.internal_stress_plot_delegate plotDelegate) : this()
		{
			plotViews = new[] { plot, plot2 };
			allPlots = new[] { plotDelegate, new PlotView.internal_stress_plot_delegate() };
			foreach (var p in allPlots) p.name = name;
			plotLimitViews = plotViews.Select(_ => new[] { new limitLinePoints() }).ToArray();
		}

		/// <summary>The ruler's readout under the plots: the stress where the pointer stands, in the user's unit.</summary>
		public void applyResults(DiagramsView view, double? stress, jalrofen.config.LightweightUserUnitsFacade userUnits, jalrofen.app.number_display_formatting notation)
		{
			// A null stress clears every plot's subcaption. Otherwise the stress is formatted as a
			// pressure in the user's units, followed by the label of the user's stress unit.
			var text = stress == null ? null : notation.format(userUnits.displayValue(stress.Value, MeasurementType.Pressure, false)) + " " + userUnits.labelFor(userUnits.stress_force_per_length);
			foreach (var p in plotViews) p.subcaption = text;
		}

		/// <summary>A limit line of a plot: the limit at each row of the plot.</summary>
		internal class limitLinePoints
		{
			public readonly PlotView view = new PlotView();

			public void plotLimitLines(DiagramsView diagrams, Func<Vector, bool> keep, NumericVector limit, jalrofen.config.LightweightUserUnitsFacade userUnits)
			{
				// Each limit value becomes a point at its row index; the keep filter then drops
				// points. A null limit gives no points.
				var points = limit == null ? new Vector[0] : Enumerable.Range(0, limit.Length).Select(i => new Vector(i, limit[i].value)).Where(keep).ToArray();
				// Fewer than two kept points clears the model, since a line needs two. Example:
				// five values with four filtered out give no line.
				view.setModel(points.Length < 2 ? null : new ixsavo.model.plots.plot_model { x = new NumericVector(points.Select(p => p.x).ToArray()), y = new NumericVector(points.Select(p => p.y).ToArray()), measurementType = MeasurementType.Pressure }, userUnits, view.state?.notation ?? default);
			}
		}
    }
}
