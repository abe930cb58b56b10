using jalrofen.core.config;

namespace ixsavo.view.design.controller {
	partial class BeamDesignViewController {
		/// <summary>The theme the design screen is drawn in (the screens it opens, the material library, take it).</summary>
		public theme colorScheme => jalrofen.view.controls.Singleton.inst.ixsavoTheme;
	}
}
