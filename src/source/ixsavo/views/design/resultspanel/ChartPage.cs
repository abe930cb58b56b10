/*
 * Base of the scrollable results pages: a top toolbar with a back action over a diagrams view,
 * whose plots are scaled and ruled through a PlotViewGroupHelper. create builds the views and
 * wireEvents hooks up back and pinch. The receiveProps overloads take the panel's updates
 * (diagrams model and rulers, stress plots, pointers, equations) and hand them to the group or the
 * plot views. paint draws the page's own `diagram` over the views, placing positions through
 * coord_transform. Subclasses give the title. The design view controller must be set before stress
 * updates arrive or the ruler's empty region is selected.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.numerics;
using jalrofen.settings;
using jalrofen.utils;
using jalrofen.view;
using NativeInterface.Bridge.gesture;
using ixsavo.model.design.loads;
using ixsavo.model.design.loads.load_types;
using ixsavo.model.plots;
using ixsavo.view.components;
using ixsavo.view.design.bottomruler;
using ixsavo.view.design.controller;
using ixsavo.view.design.diagrams;
using ixsavo.view.design.editor;
using ixsavo.view.design.editor.diagrams.components;
using ixsavo.view.design.resultspanel;
using ixsavo.view.design.shapeeditor;
using jalrofen.drawing;

namespace ixsavo.view.design.resultspanel
{
    internal abstract class ChartPage : PortableVerticalScrollView
    {
        protected SimpleNavigationTopToolbar topToolbar;
        protected DesignDiagramsView diagramsView;
        DesignVerticalDiagramsView verticalDiagramsView;
        protected PlotViewGroupHelper group;
        BeamDesignViewController _designViewController;

        protected IPortableView[] children;

        Action _onGoBack;

        public DesignVerticalDiagramsView maybeVerticalDiagramsView { set { verticalDiagramsView = value; } }
        public BeamDesignViewController designViewController { set => _designViewController = value; }

        protected abstract string title { get; }

        /// <summary>
        /// Read from the theme controller on every use, so drawing follows a theme change.
        /// </summary>
        public theme theme { get => ThemeController.instance.currentTheme; }

        public Action onGoBack { set => _onGoBack = value; }

        public override void create()
        {
            this.topToolbar = new SimpleNavigationTopToolbar();
            this.diagramsView = new DesignDiagramsView()
            {
            };

            // The group wraps the diagrams view, so it can only be made after that view exists.
            group = new PlotViewGroupHelper(diagramsView);
            group.cascadeProperties();
            base.create();
            // The subviews are added after base.create has run.
            addSubviews(topToolbar, diagramsView);
        }

        public override void style()
        {
            topToolbar.title = title;
        }

        public override void wireEvents()
        {
            // The toolbar gets the action held at wiring time; an onGoBack set later reaches it
            // only on the next wireEvents.
            topToolbar.onBack = _onGoBack;

            diagramsView.onViewDrawn = updatePage;
            // A vertical pinch changes the focal scale, a horizontal one the anchor scale, and one
            // in both directions changes both. Any other direction changes nothing.
            diagramsView.onSinglePinch = gesture =>
            {
                if (gesture.pinchDirection == gesture_pinch.direction.vertical)
                {
                    group.adjustFocalScaleByPercentSteps(gesture.focalPointDelta);
                }
                else if (gesture.pinchDirection == gesture_pinch.direction.horizontal)
                {
                    group.adjustAnchorScaleByPercentSteps(gesture.focalPointDelta);
                }
                else if (gesture.pinchDirection == gesture_pinch.direction.both)
                {
                    group.adjustFocalScaleByPercentSteps(gesture.focalPointDelta);
                    group.adjustAnchorScaleByPercentSteps(gesture.focalPointDelta);
                }
            };
        }

        public override void unwireEvents()
        {
            // Clears the three handlers that wireEvents set.
            topToolbar.onBack = null;
            diagramsView.onViewDrawn = null;
            diagramsView.onSinglePinch = null;
        }

        void updatePage()
        {
        }

        /// <summary>Paints the page, then its diagram in the diagrams' area: each range's curve and the label of its largest value, the limit's label, the pointer's line.</summary>
        public override void paint(IGraphics g)
        {
            base.paint(g);
            var a = diagramsView.diagramArea;
            // Pixels per unit, chosen so that a value equal to diagram.scale reaches half the
            // area's height. For example, with height 200 and scale 50, s is 2 and a value of 50
            // lands at the area's top. A scale of zero or less gives 0, which flattens every curve
            // onto the middle line.
            var s = diagram.scale > 0 ? a.height / 2 / diagram.scale : 0;
            // Zero sits at the area's vertical middle, and positive values go up.
            Func<double, double> y = v => a.y + a.height / 2 - v * s;
            var pen = new Pen(theme.GraphAxisColor, 1);
            var font = new Font("", 11);
            g.DrawLine(pen, a.x, y(0), a.maxx, y(0));
            for (var i = 0; i < diagram.ranges.Length; i++)
            {
                var r = diagram.ranges[i];
                var curve = new GraphicsPath();
                // Each point takes its x from coord_transform and its y from the matching entry of
                // r.y.
                curve.AddLines(r.x.Select((x, j) => new point(coord_transform(x), y(r.y[j]))).ToArray());
                g.DrawPath(new Pen(theme.accentColor, 2), curve);
                // Finds the index of the first value with the largest magnitude; the ordering is
                // stable, so ties keep their order. For y = {-3, 2, 3}, -3 comes first and k is 0.
                // A range needs at least one value for First to succeed.
                var k = Array.IndexOf(r.y, r.y.OrderByDescending(Math.Abs).First());
                // The peak's label goes below a negative peak and above any other.
                g.DrawString(diagram.labels[i], font, new SolidBrush(theme.TextColor), coord_transform(r.x[k]), y(r.y[k]), HorizontalAlignment.Center, r.y[k] < 0 ? VerticalAlignment.Below : VerticalAlignment.Above);
            }
            // The limit label is drawn right-aligned at the area's top-right corner.
            if (diagram.limitLabel != null) g.DrawString(diagram.limitLabel, font, new SolidBrush(theme.TextColor), a.maxx, a.y, HorizontalAlignment.Right, VerticalAlignment.Above);
            var (l, rt) = diagram.extent;
            // The pointer's line is drawn only when the pointer has an x inside the diagram's
            // extent, ends included.
            if (pointer?.x is double px && px >= l && px <= rt) g.DrawLine(pen, coord_transform(px), a.y, coord_transform(px), a.y + a.height);
        }

        public override void LayoutSubviews()
        {
            // The toolbar is a 44-px strip across the top.
            topToolbar.layout(bounds.leftEdge(bounds.w).topEdge(44));
            // The diagrams take the height under the toolbar, narrowed by the 16- and 34-px
            // margins in this chain.
            diagramsView.layout(bounds.rightEdge(bounds.w - 16 - 34 - 16).bottomEdge(bounds.h - 44).middleEdge(bounds.h - 44).leftEdge(bounds.w - 34).scaleCenterXFromRight(bounds.w - 34 - 16 - 16));
            // The margins are read from diagramArea after the layout above, so they must follow
            // it.
            diagramsView.leftMarginWidth = diagramsView.diagramArea.x;
            diagramsView.rightMarginWidth = bounds.w - diagramsView.diagramArea.maxx;
            diagramsView.LayoutSubviews();
            contentSize = new jalrofen.vectors.Vector(bounds.w, bounds.h); // what the page scrolls over: itself, where clicks reach its views
            base.LayoutSubviews();
        }

        protected ChartPage()
        {
        }

        /// <summary>
        /// Sets the group's diagrams model and units. It then builds the loads ruler, or clears it
        /// when the update has no bottom ruler. The ruler routes a hit to
        /// onHitTestSomethingSelected and a press on an empty region to the controller. It asks the
        /// group for grid lines and label room each time it needs them.
        /// </summary>
        public virtual void receiveProps(diagrams_update update)
        {
            group.diagramsModel = update.diagramsModel;
            group.userUnits = update.userUnits;

            diagramsView.setUserUnits(update.userUnits);

            if (update.bottomRuler == null) group.loadsRulerModel = null;
            else
            {
                group.loadsRulerModel = new PlotRulerView.Model()
                {
                    loadPositions = update.bottomRuler.loadPositions,
                    notation = update.userUnits.notation,
                    userUnits = update.userUnits,
                    lightweightUserUnits = new LightweightUserUnitsFacade(update.userUnits),
                    measurementAmounts = MeasurementAmounts.hideAll,

                    onNonEmptyHitTargetSelected = ht => onHitTestSomethingSelected(ht),
                    onEmptyRegionSelected = () => _designViewController.onEmptyRulerRegionSelected(),

                    getMajorGridLines = () => group.getMajorGridLines(),
                    getMinorGridLines = () => group.getMinorGridLines(),
                    isMajorGridWideEnoughToDisplayLabels = (l, r) => group.isMajorGridWideEnoughToDisplayLabels(l, r),
                };
            }
        }

        /// <summary>
        /// This ruler takes group.diagramsModel as it stands, so a diagrams_update should come
        /// first for it to see the current model.
        /// </summary>
        public void receiveProps(PlotsBottomRulerViewModel update)
        {
            if (update == null) group.diagramsRulerModel = null;
            else
            {
                group.diagramsRulerModel = new DiagramsRulerView.Model()
                {
                    diagramsModel = group.diagramsModel,
                    minorRuleTicCount = update.userUnits.notation.minor_grad_ruler_tics,
                    majorRuleTicCount = update.userUnits.notation.major_grad_ruler_tics,
                    render = update.render,
                };
            }
        }

        /// <summary>
        /// The first item is not read. The shear plot gets both checks, while the bending plot gets
        /// only the stress checks. Units come from the controller, which must be set.
        /// </summary>
        public void receiveProps((internal_stress_vertical_plots?, max_internal_stress_vertical_plots?, limit_plot_vectors?, (limitchecks.deflection_checks, limitchecks.stress_checks)?) update)
        {
            diagramsView.shearStressPlotView.handleModelUpdate(update.Item2, update.Item3, update.Item4, _designViewController.userUnits, _designViewController.userUnits.notation);
            diagramsView.bendingStressPlotView.handleModelUpdate(update.Item2, update.Item3, update.Item4?.Item2, _designViewController.userUnits, _designViewController.userUnits.notation);
        }

        public void receiveProps(ixsavo.model.calculation.vertical_pointer_results? update)
        {
        }

        /// <summary>The equations of the page's ranges (pages that show equations take them).</summary>
        public virtual void receiveProps((ixsavo.model.solver.SubProblem, ixsavo.model.equations.EquationPartition)[] props, bool usingAbsoluteCoords)
        {
        }

        public void invalidateDiagrams()
        {
            // Makes every vertical plot in the top and bottom rows editable again, then redraws
            // and lays the page out.
            foreach (var plot in diagramsView.topPlots.Concat(diagramsView.bottomPlots).Where(x => x is VerticalPlotView))
                ((VerticalPlotView)plot).isReadOnly = false;

            diagramsView.invalidate();

            // NOTE: resize UI for rotation animation etc.
            LayoutSubviews();
            updatePage();
        }

        /// <summary>
        /// Yields first, so the selection is handled after the current call has returned. It then
        /// clears every interaction (null excludes none) before the controller takes the selection.
        /// </summary>
        async void onHitTestSomethingSelected(IThingOnABeam x)
        {
            await Task.Yield();
            triggerClearInteractionConditionally(null);
            _designViewController.onHitTestSomethingSelected(x);
        }

        public virtual void triggerClearInteractionConditionally(FocusableView excludedView)
        {
            // Does nothing when the diagrams view or its pointers host is missing.
            diagramsView?.verifiedPointersViewsHost?.triggerClearInteractionConditionally(excludedView);
        }

		/// <summary>The page's own area, from its origin.</summary>
		new rectangle bounds => new rectangle(0, 0, frame.width, frame.height);
		/// <summary>Where along the beam the user points (the diagrams mark it): kept, and the diagrams redrawn.</summary>
		protected ixsavo.model.calculation.horizontal_pointer_results? pointer;
		/// <summary>
		/// paint reads the stored pointer, so the diagrams are redrawn to show it.
		/// </summary>
		public void receiveProps(ixsavo.model.calculation.horizontal_pointer_results? update) { pointer = update; diagramsView?.invalidate(); }
		/// <summary>The panel's updates for the stress pages: the stress plots and their limits; the ruler with the vertical pointer.</summary>
		public void receivePropsUpdate((ixsavo.model.plots.internal_stress_vertical_plots?, ixsavo.model.plots.max_internal_stress_vertical_plots?, ixsavo.model.plots.limit_plot_vectors?, (limitchecks.deflection_checks, limitchecks.stress_checks)?) update) => receiveProps(update);
		/// <summary>
		/// The ruler is applied before the vertical pointer.
		/// </summary>
		public void receivePropsUpdate((ixsavo.view.design.bottomruler.PlotsBottomRulerViewModel ruler, ixsavo.model.calculation.vertical_pointer_results? pointer) update) { receiveProps(update.ruler); receiveProps(update.pointer); }

		/// <summary>What the page draws, and the equations of its ranges.</summary>
		protected readonly ixsavo.model.calculation.diagrams.new_diagram.chart_diagram diagram = new();
		/// <summary>
		/// Holds the equation ranges last handed to new_diagram.
		/// </summary>
		protected readonly page_equations equations = new();
		protected class page_equations
		{
			public (ixsavo.model.solver.SubProblem, ixsavo.model.equations.EquationPartition)[] ranges;
			public void receiveProps((ixsavo.model.solver.SubProblem, ixsavo.model.equations.EquationPartition)[] ranges) => this.ranges = ranges;
		}
		/// <summary>Where the diagram's ranges end, along the beam in the user's units.</summary>
		protected double[] limitsCoordTransform;
		/// <summary>From a place along the beam (internal units) to its x on the page's diagram.</summary>
		protected System.Func<double, double> coord_transform => x =>
		{
			// Before the diagrams view exists, an empty rectangle stands in for the area.
			var area = diagramsView?.diagramArea ?? new rectangle();
			var (l, r) = diagram.extent;
			// A linear map of the extent onto the area's width. With extent (0, 10), area.x 20 and
			// width 200, x = 5 gives 20 + 0.5 × 200 = 120. An empty or reversed extent puts every
			// x at area.x.
			return r > l ? area.x + (x - l) / (r - l) * area.width : area.x;
		};
		/// <summary>The horizontal ruler's reading, at its x on the diagram.</summary>
		protected ixsavo.model.calculation.horizontal_pointer_results? pointerOnDiagram;
		protected void horizontal_pointer_diagram_update(ixsavo.model.calculation.horizontal_pointer_results? update) { pointerOnDiagram = update; diagramsView?.invalidate(); }
		/// <summary>The page's diagram of the section's shear stresses at the ruler (the given ones, else the update's), with the equations of the ranges.</summary>
		protected void new_diagram(jalrofen.config.LightweightUserUnitsFacade userUnits, bool? subproblems_absolute_coords, ixsavo.view.design.controller.diagrams_update update = null,
			(ixsavo.model.solver.SubProblem, ixsavo.model.equations.EquationPartition)[] rules = null, ixsavo.view.design.controller.internal_stress_vectors max_int_stress_vec = null)
		{
			// Rules passed in win over the update's equation system.
			equations.receiveProps(rules ?? update?.rules.equation_system);
			var stresses = max_int_stress_vec ?? update?.max_int_stress_vec;
			// Without vertical stress plots it returns here: the equations are already stored, but
			// the diagram keeps its last content.
			if (stresses?.internal_stress_vertical_plots == null) return;
			// The diagram is named from the page title and built as a shear diagram from the
			// plots, their maxima and limit vectors.
			var indexed = ixsavo.model.calculation.diagrams.new_diagram.NewDiagram.variable_name(title)
				.internal_stress_diagram(stresses.internal_stress_vertical_plots, stresses.max_internal_stress_vertical_plots, stresses.limit_plot_vectors, shear: true);
			// Writes the indexed result into `diagram` in the user's units and notation.
			ixsavo.model.calculation.diagrams.new_diagram.IndexedDiagramUpdate.process(indexed, diagram, userUnits, userUnits.notation);
		}
    }
}
