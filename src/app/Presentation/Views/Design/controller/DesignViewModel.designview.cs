using ixsavo.view.design.editor;

namespace ixsavo.view.design.controller {
	// The design's edits are pushed to the controller's undo history (BeamDesignViewController.pushDesignToHistory).
	partial class DesignViewModel : IModelWithUndo {
	}
}
