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
	}
}

namespace jalrofen.config
{
	partial class LightweightUserUnitsFacade
	{
		/// <summary>A copy of the user's units (its own table), with their notation.</summary>
		public LightweightUserUnitsFacade(LightweightUserUnitsFacade other) : this(new System.Collections.Generic.Dictionary<string, jalrofen.numerics.unit_info>(other.dataRef)) { notation = other.notation; }
	}
}
