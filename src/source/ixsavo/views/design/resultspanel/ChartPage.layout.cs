using ixsavo.view.design;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.design.resultspanel
{
	abstract partial class ChartPage
	{
		/// <summary>The page's own area, from its origin.</summary>
		new rectangle bounds => new rectangle(0, 0, frame.width, frame.height);
		/// <summary>Where along the beam the user points (the diagrams mark it): kept, and the diagrams redrawn.</summary>
		protected ixsavo.model.calculation.horizontal_pointer_results? pointer;
		public void receiveProps(ixsavo.model.calculation.horizontal_pointer_results? update) { pointer = update; diagramsView?.invalidate(); }
		/// <summary>The panel's updates for the stress pages: the stress plots and their limits; the ruler with the vertical pointer.</summary>
		public void receivePropsUpdate((ixsavo.model.plots.internal_stress_vertical_plots?, ixsavo.model.plots.max_internal_stress_vertical_plots?, ixsavo.model.plots.limit_plot_vectors?, (limitchecks.deflection_checks, limitchecks.stress_checks)?) update) => receiveProps(update);
		public void receivePropsUpdate((ixsavo.view.design.bottomruler.PlotsBottomRulerViewModel ruler, ixsavo.model.calculation.vertical_pointer_results? pointer) update) { receiveProps(update.ruler); receiveProps(update.pointer); }

		/// <summary>What the page draws, and the equations of its ranges.</summary>
		protected readonly ixsavo.model.calculation.diagrams.new_diagram.chart_diagram diagram = new();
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
			var area = diagramsView?.diagramArea ?? new rectangle();
			var (l, r) = diagram.extent;
			return r > l ? area.x + (x - l) / (r - l) * area.width : area.x;
		};
		/// <summary>The horizontal ruler's reading, at its x on the diagram.</summary>
		protected ixsavo.model.calculation.horizontal_pointer_results? pointerOnDiagram;
		protected void horizontal_pointer_diagram_update(ixsavo.model.calculation.horizontal_pointer_results? update) { pointerOnDiagram = update; diagramsView?.invalidate(); }
		/// <summary>The page's diagram of the section's shear stresses at the ruler (the given ones, else the update's), with the equations of the ranges.</summary>
		protected void new_diagram(jalrofen.config.LightweightUserUnitsFacade userUnits, bool? subproblems_absolute_coords, ixsavo.view.design.controller.diagrams_update update = null,
			(ixsavo.model.solver.SubProblem, ixsavo.model.equations.EquationPartition)[] rules = null, ixsavo.view.design.controller.internal_stress_vectors max_int_stress_vec = null)
		{
			equations.receiveProps(rules ?? update?.rules.equation_system);
			var stresses = max_int_stress_vec ?? update?.max_int_stress_vec;
			if (stresses?.internal_stress_vertical_plots == null) return;
			var indexed = ixsavo.model.calculation.diagrams.new_diagram.NewDiagram.variable_name(title)
				.internal_stress_diagram(stresses.internal_stress_vertical_plots, stresses.max_internal_stress_vertical_plots, stresses.limit_plot_vectors, shear: true);
			ixsavo.model.calculation.diagrams.new_diagram.IndexedDiagramUpdate.process(indexed, diagram, userUnits, userUnits.notation);
		}
	}
}

namespace NativeInterface.Bridge.gesture
{
	/// <summary>A pinch: which way the fingers moved, and by how much (in percent steps of the scale).</summary>
	class gesture_pinch
	{
		public enum direction { vertical, horizontal, both }
		public direction pinchDirection;
		public double focalPointDelta;
	}
}

namespace ixsavo.view.design.editor
{
	/// <summary>What a result page reads and sets on its diagrams: the area they draw in and its margins, the units, the plots above and below the axis, the pointers' host, and its callbacks.</summary>
	partial class DesignDiagramsView
	{
		public System.Action onViewDrawn { get; set; }
		public System.Action<NativeInterface.Bridge.gesture.gesture_pinch> onSinglePinch { get; set; }
		public double leftMarginWidth { get; set; }
		public double rightMarginWidth { get; set; }
		public rectangle diagramArea => new rectangle(leftMarginWidth, 0, System.Math.Max(0, frame.width - leftMarginWidth - rightMarginWidth), frame.height);
		public jalrofen.config.LightweightUserUnitsFacade userUnits { get; private set; }
		public void setUserUnits(jalrofen.config.LightweightUserUnitsFacade units) { userUnits = units; invalidate(); }
		public readonly System.Collections.Generic.List<IPortableView> topPlots = new(), bottomPlots = new();
		public FocusableView verifiedPointersViewsHost { get; set; }
		/// <summary>The cross-section's stress plots a stress page shows beside its diagrams.</summary>
		public readonly ixsavo.view.design.shapeeditor.ShearStressPlotView shearStressPlotView = new();
		public readonly ixsavo.view.design.shapeeditor.BendingStressPlotView bendingStressPlotView = new();
	}
}

namespace ixsavo.view.design.editor.diagrams.components
{
	/// <summary>A result page's group: the diagrams view it draws in, the units, and the zoom the page's pinches set (vertical: focal, horizontal: anchor).</summary>
	partial class PlotViewGroupHelper
	{
		readonly ixsavo.view.design.editor.DesignDiagramsView diagrams;
		public PlotViewGroupHelper(ixsavo.view.design.editor.DesignDiagramsView diagrams) : this() { this.diagrams = diagrams; }
		public jalrofen.config.LightweightUserUnitsFacade userUnits { get; set; }
		public double focalScale { get; private set; } = 1;
		public double anchorScale { get; private set; } = 1;
		/// <summary>Gives the group's colors to its plots.</summary>
		public void cascadeProperties() => style();
		public void adjustFocalScaleByPercentSteps(double steps) { focalScale *= 1 + steps / 100; diagrams?.invalidate(); }
		public void adjustAnchorScaleByPercentSteps(double steps) { anchorScale *= 1 + steps / 100; diagrams?.invalidate(); }
		/// <summary>The results the diagrams draw, and the two rulers under them (null: not shown).</summary>
		public ixsavo.model.calculation.full_results diagramsModel { get; set; }
		public ixsavo.view.design.bottomruler.PlotRulerView.Model loadsRulerModel { get; set; }
		public ixsavo.view.design.bottomruler.DiagramsRulerView.Model diagramsRulerModel { get; set; }
		/// <summary>The grid along the beam (internal units): the notation's major divisions of the beam, and each of them in its minor ones.</summary>
		public double[] getMajorGridLines() => gridLines(userUnits?.notation.major_grad_ruler_tics ?? 10);
		public double[] getMinorGridLines() => gridLines((userUnits?.notation.major_grad_ruler_tics ?? 10) * (userUnits?.notation.minor_grad_ruler_tics ?? 5));
		double[] gridLines(int n)
		{
			var length = diagramsModel.summary?.beamLength ?? 0;
			return length > 0 ? System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.Range(0, n + 1), i => length * i / n)) : new double[0];
		}
		/// <summary>Whether the gap between two major grid lines (places along the beam) is wide enough on screen for their labels.</summary>
		public bool isMajorGridWideEnoughToDisplayLabels(double left, double right)
		{
			var length = diagramsModel.summary?.beamLength ?? 0;
			return length > 0 && (right - left) / length * (diagrams?.diagramArea.width ?? 0) * anchorScale >= 40;
		}
	}
}

namespace jalrofen.config
{
	partial class LightweightUserUnitsFacade
	{
		/// <summary>A copy of the user's units (its own table), with their notation.</summary>
		public LightweightUserUnitsFacade(LightweightUserUnitsFacade other) : this(new System.Collections.Generic.Dictionary<string, jalrofen.numerics.unit_info>(other.dataRef)) { notation = other.notation; }
		/// <summary>The user's units as the app keeps them (its settings, stored under its data folder): a copy of those of the
		/// imperial or the metric unit controller, whichever is set, with the user's notation; none chosen without either.</summary>
		public LightweightUserUnitsFacade(string settingsPath, string dataPath, jalrofen.app.UserSettings imperial, jalrofen.app.UserSettings metric)
			: this((imperial ?? metric)?.UnitSettings ?? _default) { notation = (imperial ?? metric)?.notation ?? jalrofen.app.number_display_formatting.NormalFormatting; }
	}
}

namespace ixsavo.view.design.bottomruler
{
	partial class PlotsBottomRulerViewModel
	{
		/// <summary>The user's units the ruler is written in, and whether it is drawn.</summary>
		public jalrofen.config.LightweightUserUnitsFacade userUnits;
		public bool render = true;
	}
}
