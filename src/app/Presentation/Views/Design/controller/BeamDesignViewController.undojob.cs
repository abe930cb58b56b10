using ixsavo.model.design;
using ixsavo.view.app;

namespace ixsavo.view.design.controller {
	partial class BeamDesignViewController {
		/// <summary>Opens a stored revision of the design with the id read-only (as DesignViewController.viewRevisionStart does).</summary>
		public void viewRevisionStart(string maybeId, string revisionId) {
			var revision = this.persistenceService.loadObject<BeamAnalysisFile>(this.userContext, "design", maybeId, revisionId);
			this.readOnlyMode = true;
			this.viewModelController.load(revision);
			UserStory.designRevisionViewed(this.userContext);
		}
	}
}
