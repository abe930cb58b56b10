using jalrofen.drawing;
using jalrofen.view;
using jalrofen.view.util;
using ixsavo.view.components;
using ixsavo.view.design.controller;

namespace ixsavo.view.design.editor
{
	class DesignViewTopToolbar : SimpleNavigationTopToolbar
	{
		ixsavo.view.design.controller.BeamDesignViewController _designViewController;

		public ixsavo.view.design.controller.BeamDesignViewController designViewController { set { _designViewController = value; } }


		ixsavo.view.components.ExportLinkButton exportLinkButton;

		ixsavo.view.components.ExportPdfButton? maybeExportPdfButton;

		jalrofen.view.RoundButtonUIViewEx undoButton;

		jalrofen.view.RoundButtonUIViewEx redoButton;


		public DesignViewTopToolbar()
		{
		}

		public override void create()
		{
			undoButton = new jalrofen.view.RoundButtonUIViewEx { Text = "\uf0e2" };
			redoButton = new jalrofen.view.RoundButtonUIViewEx { Text = "\uf01e" };
			base.create();
			addSubviews(undoButton, redoButton);
		}

		public override void wireEvents()
		{
			base.wireEvents();
			undoButton.onClick = onUndoButtonTap;
			redoButton.onClick = onRedoButtonTap;
			_designViewController.updateUndoState = updateUndoState;
		}

		public override void unwireEvents()
		{
			base.unwireEvents();
			undoButton.onClick = redoButton.onClick = null;
		}

		public override void LayoutSubviews()
		{
			object assertionFrame = this.frame;

			jalrofen.util.assertions.AssertNotNull(assertionFrame, out var checkedFrame, out var isFrameSet);

			if(!isFrameSet)

				jalrofen.util.assertions.Fail("get: " + jalrofen.util.any_utils.toString(assertionFrame));

			jalrofen.drawing.rectangle _frame = checkedFrame as rectangle? ?? jalrofen.util.assertions.Die<rectangle>("Invalid cast: " + checkedFrame?.GetType());

			var maybeEditModel = _designViewController.model as IModelWithUndo;

			if(maybeEditModel == null) {

				logger("DesignViewTopToolbar: LayoutSubviews: AppModel does not conform to IEditModelProtocol");

				logger($"{_designViewController.model} - {_designViewController.model.GetType().FullName}");

			} else {

				updateUndoState();

			}

			base.LayoutSubviews();

		}

		public void updateUndoState()
		{
			undoButton.isEnabled = _designViewController.history.canUndo;
			redoButton.isEnabled = _designViewController.history.canRedo;
		}

		public override void style()
		{
			base.style();
		}

		void onUndoButtonTap(jalrofen.view.IPortableView a)
		{
			_designViewController.history.undo();
			ixsavo.view.app.UserStory.designFileUndo(_designViewController.userContext);
			updateUndoState();
		}

		void onRedoButtonTap(jalrofen.view.IPortableView a)
		{
			_designViewController.history.redo();
			ixsavo.view.app.UserStory.designFileRedo(_designViewController.userContext);
			updateUndoState();
		}

		void onExportLinkButtonTap(jalrofen.view.IPortableView a)
		{
		}

		void onViewUpdated(jalrofen.view.IPortableView a)
		{
			updateUndoState();
		}

		static void logger(string message) => jalrofen.util.logging.Logger.debug(message);
	}
}
