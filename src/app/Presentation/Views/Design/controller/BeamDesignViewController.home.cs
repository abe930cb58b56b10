using System.IO;
using jalrofen.app;
using ixsavo.model.design;

namespace ixsavo.view.design.controller {
	// What the home screen asks of the design screen: open a stored design, or start a blank one.
	partial class BeamDesignViewController {
		/// <summary>Opens the stored design with the id for editing; with updateModelProperties the view model and the
		/// controllers' settings are loaded from it. A design not in the store throws FileNotFoundException.</summary>
		public void openModel(string id, bool updateModelProperties) {
			var maybeModel = this.persistenceService.ModelFileIO.get(id);
			if(!maybeModel.hasOption) throw new FileNotFoundException("No stored design " + id, id);
			this.readOnlyMode = false;
			if(updateModelProperties) this.viewModelController.load(maybeModel.option);
			else this.model.design = maybeModel.option;
		}

		/// <summary>Starts a blank design for editing.</summary>
		public void CreateNewModel() {
			this.readOnlyMode = false;
			this.viewModelController.load(new BeamAnalysisFile());
		}
	}
}
