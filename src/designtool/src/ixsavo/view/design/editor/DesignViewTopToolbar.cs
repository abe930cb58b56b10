/*
 * Builds the design screen's top toolbar: export-link and PDF buttons near the left, and undo and
 * redo buttons at the right edge. create makes the buttons. wireEvents connects their taps and
 * hands updateUndoState to the design controller. Each layout pass also refreshes undo and redo
 * when the model supports undo. The PDF export draws the design view with the numpad hidden.
 */
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.view.util;
using ixsavo.view.components;
using ixsavo.view.design.controller;

namespace ixsavo.view.design.editor
{
	class DesignViewTopToolbar : SimpleNavigationTopToolbar
	{
		/// <summary>
		/// Set by the screen before create. The file name, history, numpad and model are read from
		/// it when used, so it must be set before wireEvents and the first layout.
		/// </summary>
		ixsavo.view.design.controller.BeamDesignViewController _designViewController;

		public ixsavo.view.design.controller.BeamDesignViewController designViewController { set { _designViewController = value; } }

		/// <summary>
		/// Read through a lambda by the PDF export, so the view set at any time before an export is
		/// the one drawn.
		/// </summary>
		jalrofen.view.IPortableView _designView;

		public jalrofen.view.IPortableView designView { set { _designView = value; } }

		/// <summary>The toolbar as the screen's content lists it.</summary>
		public DesignViewTopToolbar view => this;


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
			exportLinkButton = new ixsavo.view.components.ExportLinkButton();
			// The export suppliers are lambdas, so view and title are taken when an export runs. A
			// design that is not a BeamAnalysisFile gives a null title.
			maybeExportPdfButton = new ixsavo.view.components.ExportPdfButton { designView = () => _designView, drawSvg = withoutNumpad, fileName = () => (_designViewController.model.design as ixsavo.model.design.BeamAnalysisFile)?.title };
			exportLinkButton.CopyLinkButton.Text = beamer.localization.Strings.CopyLink;
			exportLinkButton.ShareEmailLinkButton.Text = beamer.localization.Strings.ShareLinkEmail;
			exportLinkButton.ShareTextLinkButton.Text = beamer.localization.Strings.ShareLinkMessage;
			exportLinkButton.ShareInAppLinkButton.Text = beamer.localization.Strings.ShareInApp;
			exportLinkButton.ShowLinkInAppButton.Text = beamer.localization.Strings.ShowLinkInApp;
			maybeExportPdfButton.PreviewPdfButton.Text = beamer.localization.Strings.PreviewPDF;
			maybeExportPdfButton.PrintPdfButton.Text = beamer.localization.Strings.PrintPDF;
			maybeExportPdfButton.SavePdfButton.Text = beamer.localization.Strings.SavePDF;
			maybeExportPdfButton.SavePdfInAppButton.Text = beamer.localization.Strings.SaveInApp;
			// Export buttons are added before the base create runs, and undo and redo after it.
			addSubviews(exportLinkButton, maybeExportPdfButton);
			base.create();
			addSubviews(undoButton, redoButton);
		}

		public override void wireEvents()
		{
			base.wireEvents();
			undoButton.onClick = onUndoButtonTap;
			redoButton.onClick = onRedoButtonTap;
			// Lets the controller call back to refresh the undo and redo buttons.
			_designViewController.updateUndoState = updateUndoState;
			exportLinkButton.onClick = onExportLinkButtonTap;
			exportLinkButton.Wire();
			maybeExportPdfButton?.Wire();
		}

		public override void unwireEvents()
		{
			base.unwireEvents();
			undoButton.onClick = redoButton.onClick = null;
			exportLinkButton.Unwire();
			maybeExportPdfButton?.Unwire();
		}

		public override void LayoutSubviews()
		{
			object assertionFrame = this.frame;

			jalrofen.util.assertions.AssertNotNull(assertionFrame, out var checkedFrame, out var isFrameSet);

			if(!isFrameSet)

				jalrofen.util.assertions.Fail("get: " + jalrofen.util.any_utils.toString(assertionFrame));

			jalrofen.drawing.rectangle _frame = checkedFrame as rectangle? ?? jalrofen.util.assertions.Die<rectangle>("Invalid cast: " + checkedFrame?.GetType());

			// Undo state is refreshed only when the model supports undo. Otherwise the model and
			// its type are logged and the buttons keep their last state.
			var maybeEditModel = _designViewController.model as IModelWithUndo;

			if(maybeEditModel == null) {

				logger("DesignViewTopToolbar: LayoutSubviews: AppModel does not conform to IEditModelProtocol");

				logger($"{_designViewController.model} - {_designViewController.model.GetType().FullName}");

			} else {

				updateUndoState();

			}

			// For a 400×44 frame: link 54–114, PDF 124–184, undo 312–356, redo 356–400. The undo
			// and redo buttons are frame-height squares flush with the right edge.
			exportLinkButton.frame = new rectangle(_frame.height + 10, 0, 60, _frame.height);
			maybeExportPdfButton?.frame = new rectangle(_frame.height + 80, 0, 60, _frame.height);
			undoButton.frame = new rectangle(_frame.width - 2 * _frame.height, 0, _frame.height, _frame.height);
			redoButton.frame = new rectangle(_frame.width - _frame.height, 0, _frame.height, _frame.height);
			base.LayoutSubviews();

		}

		/// <summary>
		/// Reads canUndo and canRedo from the history on each call; nothing is cached.
		/// </summary>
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
			// The refresh comes last so the buttons match the history after the step.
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

		/// <summary>The design as its screen draws it, without the numpad whether a session is open or not (hidden while it is drawn).</summary>
		string withoutNumpad(jalrofen.view.IPortableView view)
		{
			// The numpad is shown again only if it was visible before, and finally restores it
			// even if drawing throws.
			var numpad = _designViewController.numpadView;
			var shown = !numpad.isHidden;
			numpad.hide();
			try { return ixsavo.api.ExportLinkService.drawSvg(view); }
			finally { if (shown) numpad.show(); }
		}

		void onExportLinkButtonTap(jalrofen.view.IPortableView a)
		{
			// Stores a supplier, so the design is read whenever the button calls it, not fixed at
			// the tap.
			exportLinkButton.design = () => _designViewController.model.design;
		}

		void onViewUpdated(jalrofen.view.IPortableView a)
		{
			updateUndoState();
		}

		static void logger(string message) => jalrofen.util.logging.Logger.debug(message);
	}
}
