using jalrofen.app;
using jalrofen.config;
using ixsavo.model.design;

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

		// As the store of the design's remote versions: the version last offered, and the range it was offered with.
		public OtherProductPanel maybeCurrentRemoteVersion { get; private set; }
		public double rangeFrom => snippingRangeStart;
		public void offerNewRemoteVersionWithTitle(string title, LightweightUserUnitsFacade userUnits, bool force) {
			if(force || maybeCurrentRemoteVersion == null) this.maybeCurrentRemoteVersion = new OtherProductPanel(userUnits);
		}
	}
}
