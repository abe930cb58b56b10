using jalrofen.app;
using jalrofen.config;
using ixsavo.model.design;

namespace ixsavo.view.design.controller {
	/// <summary>
	/// Stands for the panels of another product (concrete, timber, diaphragm, weld, connection, monopile, plant, sizing,
	/// the load situations of other codes) that <see cref="BeamDesignViewController"/> still addresses but that this
	/// program does not show: it keeps what it is given.
	/// </summary>
	partial class OtherProductPanel {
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
	}
}
