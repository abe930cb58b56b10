using jalrofen.app;
using jalrofen.config;
using ixsavo.model.design;
using System;
using System.Collections.Generic;
using jalrofen.view;
using ixsavo.view.design.editor;

namespace ixsavo.view.design.controller {
	/// <summary>
	/// Stands for the panels of another product (concrete, timber, diaphragm, weld, connection, monopile, plant, sizing,
	/// the load situations of other codes) that <see cref="BeamDesignViewController"/> still addresses but that this
	/// program does not show: it keeps what it is given.
	/// </summary>
	class OtherProductPanel {
		public OtherProductPanel() { }
		public OtherProductPanel(LightweightUserUnitsFacade userUnits) => this.userUnits = userUnits;

		public LightweightUserUnitsFacade userUnits { get; private set; }
		public number_display_formatting notation { get; set; }

		public void style(LightweightUserUnitsFacade userUnits, number_display_formatting notation) {
			this.userUnits = userUnits;
			this.notation = notation;
		}
		public void setUnitsAndDecimals(LightweightUserUnitsFacade userUnits, number_display_formatting notation) => style(userUnits, notation);
		public void setUserUnits(LightweightUserUnitsFacade userUnits, number_display_formatting notation) => style(userUnits, notation);

		// As the plant's right panel and its model.
		public bool areShapeVisible { get; set; }
		public double snippingRangeStart, snippingRangeEnd;
		public string shearDiagramLabelSetting, momentDiagramLabelSetting, deflectionDiagramLabelSetting;
		public OtherProductPanel model { get; private set; }
		public limits_model limits { get; private set; }
		public void reloadModel(OtherProductPanel model, LightweightUserUnitsFacade userUnits, limits_model limits_model) {
			this.model = model;
			this.userUnits = userUnits;
			this.limits = limits_model;
		}

		// As the left and top panel groups (BeamDesignViewController.left, top) and their panels: the stress and area results,
		// the wood design details, the equations; a results panel keeps the first pass of results it was handed.
		public OtherProductPanel stressAndAreaHorizontalResultsPanelController => field ??= new OtherProductPanel();
		public OtherProductPanel stressAndAreaResultsController => field ??= new OtherProductPanel();
		public OtherProductPanel awc_details_controller => field ??= new OtherProductPanel();
		public OtherProductPanel equationsView => field ??= new OtherProductPanel();
		public (limits_model loadSetSummaryFirstPass, BeamAnalysisModel analysisModelFirstPass, ixsavo.model.calculation.horizontal_pointer_results? pointer) firstPassResults { get; private set; }
		public void applyFirstPassResults((limits_model loadSetSummaryFirstPass, BeamAnalysisModel analysisModelFirstPass, ixsavo.model.calculation.horizontal_pointer_results? pointer) universal,
				OtherProductPanel maybeHost, OtherProductPanel maybeAWC, OtherProductPanel equationsView) {
			this.firstPassResults = universal;
		}

		// As another product's cross-section card (the design model view's crossSectionCard and its dynamicDesignIshCard) and what it
		// computes (its auto-selection constraints, potentialSettings): it keeps the state it was last told.
		public OtherProductPanel crossSectionCard => field ??= new OtherProductPanel();
		public OtherProductPanel dynamicDesignIshCard => field ??= new OtherProductPanel();
		public OtherProductPanel potentialSettings => field ??= new OtherProductPanel();
		public string componentType { get; set; }
		public bool isAutoSelectable { get; set; }
		public OtherProductPanel props { get; private set; }
		public void updateCalculatedState(bool isAutoSelectable, LightweightUserUnitsFacade userUnits, string componentType) {
			this.isAutoSelectable = isAutoSelectable;
			this.userUnits = userUnits;
			this.componentType = componentType;
		}
		public void invalidate(bool animated, OtherProductPanel props) => this.props = props;

		// As the store of the design's remote versions: the version last offered, and the range it was offered with.
		public OtherProductPanel maybeCurrentRemoteVersion { get; private set; }
		public double rangeFrom => snippingRangeStart;
		public void offerNewRemoteVersionWithTitle(string title, LightweightUserUnitsFacade userUnits, bool force) {
			if(force || maybeCurrentRemoteVersion == null) this.maybeCurrentRemoteVersion = new OtherProductPanel(userUnits);
		}

		// What the design screen (DesignView) of another product addresses: its report controllers (serviceability, bracing, design
		// and connection limits) and their tables, its member model and report browser, its diagram strip and y axis, the screen's
		// breakpoints and thresholds. This program has none of them: they keep what they are given and give nothing to show.
		public static readonly OtherProductPanel screenOfOtherProduct = new OtherProductPanel();

		public OtherProductPanel(Tuple<string, double?, double?>[] table) => this.table = table;
		public OtherProductPanel(double threshold, int ticks, double width, Action<OtherProductPanel, LightweightUserUnitsFacade> update) { }

		// As a report controller: the design controller it belongs to, the strip and the table it shows.
		public BeamDesignViewController parentViewController { get; set; }
		public OtherProductPanel diagramStrip { get; set; }
		public Tuple<string, double?, double?>[] table { get; set; }

		// As the diagram strip: its diagrams; as the y axis: its view (empty here) and the view it scrolls with.
		public DiagramView topBendingStressDiagram, bottomBendingStressDiagram, shearDiagram, shearStressDiagram, momentDiagram,
			slopeDiagram, deflectionDiagram, tangentialLoadDiagram, tangentialStressDiagram;
		public OtherProductPanel view => this;
		public void create() { }
		public APortableView mainView => field ??= created(new APortableView());
		public OtherProductPanel slaveView { get; private set; }
		public void setSlaveView(OtherProductPanel view) => this.slaveView = view;
		static APortableView created(APortableView view) { view.create(); return view; }

		// As the member model and its tables: no spans, forces or resistances; a table of its rows only.
		public decimal span => 0m;
		public OtherProductPanel force => this;
		public OtherProductPanel Between(decimal from, decimal to) => this;
		public void update((decimal, decimal) range, OtherProductPanel values, LightweightUserUnitsFacade units) { }
		public static double? dctMaxResistance(DesignViewModel model) => null;
		public static double? adjustedDCtMax(DesignViewModel model) => null;
		public static double? dcmMaxResistance(DesignViewModel model) => null;
		public static double? adjustedDCmMax(DesignViewModel model) => null;
		public static Tuple<string, double?, double?>[] designTable(bool isMember, params Tuple<string, double?, double?>[] rows) => rows;
		public static bool isMember(DesignViewModel model, OtherProductPanel member, LightweightUserUnitsFacade units) => member != null;
		public static OtherProductPanel bendingService(DesignViewModel model) => null;
		public static OtherProductPanel shearService(DesignViewModel model) => null;
		public static OtherProductPanel bendingFlexibilityRange(OtherProductPanel member) => null;
		public static OtherProductPanel shearFlexibilityRange(OtherProductPanel member) => null;
		// As the strength report's prototype views: none before (head) or after (tail) the live loads.
		public readonly List<OtherProductPanel> head = new List<OtherProductPanel>(), tail = new List<OtherProductPanel>();
		public IPortableView headingView => mainView;
		public readonly List<IPortableView> limitsViews = new List<IPortableView>();

		// As the report browser: no report before or after.
		public object previousReportModel { get; set; }
		public object nextReportModel { get; set; }

		// As the screen and its breakpoints: the screen is never wide enough for the right toolbar, never invalidated;
		// no difference is too small to show.
		public double extentf => 0;
		public const double showRightToolbarExtent = double.MaxValue;
		public OtherProductPanel invalidatef => this;
		public void addListener(Action listener) { }
		public void removeListener(Action listener) { }
		public double lengthMinimumSignificantDifference, forceMinimumSignificantDifference, momentMinimumSignificantDifference;

		// As the length labels' display-change hook: kept until unset.
		public static Action<ixsavo.view.beam.BindableLabelController, LightweightUserUnitsFacade> onDisplayChange { get; private set; }
		public static void setOnDisplayChange(Action<ixsavo.view.beam.BindableLabelController, LightweightUserUnitsFacade> handler) => onDisplayChange = handler;
		public static void unsetOnDisplayChange(Action<ixsavo.view.beam.BindableLabelController, LightweightUserUnitsFacade> handler) { if(onDisplayChange == handler) onDisplayChange = null; }

		// As the plot renderer: its zoom and transform, redrawn on request.
		public double? zoom { get; set; } = 1;
		public OtherProductPanel transform => this;
		public double tx { get; private set; }
		public void __set_tx(double value) => tx = value;
		public bool needsDisplay { get; private set; }
		public void __markNeedsDisplay() => needsDisplay = true;
	}
}
