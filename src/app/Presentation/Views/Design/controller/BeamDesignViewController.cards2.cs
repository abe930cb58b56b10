using System;

namespace ixsavo.view.design.controller {
	partial class BeamDesignViewController {
		// What the design view does for the geometry card and the beam panel: it sets these.
		/// <summary>Opens the cross-section library (the geometry card's button).</summary>
		public Action open_cross_section_library = () => { };
		/// <summary>Starts adding a load or support (the beam panel's add button).</summary>
		public Action addClicked = () => { };

		/// <summary>The zoom at which the beam panel shows all of the beam: the beam view lays the beam out to its width, at scale 1.</summary>
		public double zoomFromContent(bool animated) => 1;

		public static class __defaults {
			/// <summary>The aspect ratio (width / height) of a modal the beam panel shows over the beam.</summary>
			public const double modal_view_target_aspect_ratio = 4 / 3.0;
		}
	}
}
