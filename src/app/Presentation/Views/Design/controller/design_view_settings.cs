using ixsavo.view.design.diagrams;

namespace ixsavo.view.design.controller {
	/// <summary>How the design screen draws: each diagram starts from its own copy of the plots' default settings.</summary>
	class design_view_settings {
		public PlotSettings plotSettings => new PlotSettings();
		// The units the screen shows its values in: the user's.
		public jalrofen.config.LightweightUserUnitsFacade units => new jalrofen.app.user_context().units;
	}
}
