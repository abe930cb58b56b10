using ixsavo.view.home;

namespace ixsavo.view.design.controller {
	// What the design screen's content views ask of the controller.
	partial class BeamDesignViewController {
		/// <summary>Whether the design screen runs on a phone.</summary>
		public bool isMobileDevice => ViewFrame.isCurrentDeviceMobile;
	}
}
