using ixsavo.model.design;
using jalrofen.system.data;

namespace ixsavo.view.design.controller {
	// The load editor's (LoadEditView) way to the design: it changes a load of the design in place, then asks for it.
	partial class BeamDesignViewController {
		(BeamAnalysisFile design, string state) synchronized_;

		/// <summary>When the design differs from what was last synchronized (a design is first seen as loaded), it
		/// becomes the next revision, as an edit of the undo history, and is recalculated.</summary>
		public void scheduleSynchronization() {
			var design = this.designViewModel.file;
			if(design == null) return;
			var state = PersistenceLayer.Serialize(design);
			if(!ReferenceEquals(this.synchronized_.design, design)) this.synchronized_ = (design, state);
			if(this.synchronized_.state == state) return;
			var edited = new BeamAnalysisFile(design);
			this.history.pushEdit(design.revision, edited);
			this.synchronized_ = (edited, PersistenceLayer.Serialize(edited));
		}
	}
}
