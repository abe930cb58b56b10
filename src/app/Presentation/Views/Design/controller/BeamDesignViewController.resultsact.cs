using System;
using jalrofen.app;
using ixsavo.model.design;

namespace ixsavo.view.design.controller {
	// What a screen opened on the controller (the results screen) observes and tells it.
	partial class BeamDesignViewController {
		/// <summary>Told the design the controller stored as its next revision; a design deleted through it; the design its view model now holds.</summary>
		public Action<BeamAnalysisModel> onModelSaved, onModelDeleted, onModelUpdated;

		/// <summary>The working section dimensions (where the section templates start) changed: the section cards show the section anew.</summary>
		public void onSectionPreferencesChanged(section_preferences preferences) => this.invalidateScrollViewGeometryCardsCallback(null);
	}
}
