using ixsavo.view.design.diagrams;

namespace ixsavo.view.design.controller {
	// What the diagrams read from the design screen's model: the settings they draw with.
	partial class DesignViewModel {
		public design_view_settings settings { get; } = new design_view_settings();
	}

	/// <summary>How the design screen draws: each diagram starts from its own copy of the plots' default settings.</summary>
	class design_view_settings {
		public PlotSettings plotSettings => new PlotSettings();
	}
}
