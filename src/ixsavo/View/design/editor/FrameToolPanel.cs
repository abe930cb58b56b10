/*
 * A bar of four tab buttons (Cases, Materials, Sections and Settings) that chooses which panel
 * fills the area below them. One panel shows at a time, tracked by selectedView and
 * selectedButton. Theme changes and document reloads mark every panel for reload but refresh only
 * the visible one at once; the others refresh when next shown, through the pending flags. Picking
 * a material or section returns to the beam panel, while the beam panel's own material or section
 * requests open the matching library. create must run, and userContext and
 * frameDesignViewController must be set, before style and wireEvents.
 */
using System;
using AppKit;
using Foundation;
using jalrofen.app;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.view;
using beamer.common.format;
using jalrofen.Utility;
using jalrofen.view.constraints;
using jalrofen.view.Constraints;
using beamer.common;
using ixsavo.view.design.controller;
using jalrofen.view.controller;

using beamer.crosssection;
using beamer.crosssection.dao;
using beamer.crosssection.info;
using beamer.crosssection.data;
using beamer.crosssection.rendering;
using beamer.crosssection.api;

using ixsavo.view.design.casespanel;
using ixsavo.view.materiallibrary;
using jalrofen.view.materials;
using ixsavo.view.design.frame;

namespace ixsavo.view.design.editor
{
	internal class FrameToolPanel : PortableGroupView
	{
		#region User Interface Elements

		private BeamPanel beamPanel;
		private ixsavo.view.geometrylibrary.SelectCrossSectionPanel selectSectionPanel;
		private MaterialLibraryPanel materialLibraryPanel;
		private ixsavo.view.settings.ApplicationSettingsPanel settingsView;

		private LabelButtonUIViewEx showCasesButton;
		private LabelButtonUIViewEx showMaterialButton;
		private LabelButtonUIViewEx showSectionsButton;
		private LabelButtonUIViewEx showSettingsButton;

		#endregion

		#region Variables

		private jalrofen.app.user_context _userContext;

		private FrameDesignViewController _frameDesignViewController;
		[Obsolete] public BeamDesignViewController beamDesignViewController { get; }
		public FrameDesignViewController frameDesignViewController { set { _frameDesignViewController = value; } }
		/// <summary>
		/// Read through the user context, so userContext must be set before style, layout or
		/// wiring.
		/// </summary>
		private jalrofen.core.config.theme theme { get { return _userContext.theme; } }
		public user_context userContext { set { _userContext = value; } }

		/// <summary>
		/// The panel currently shown; each display method hides it before swapping in another.
		/// </summary>
		private IPortableView selectedView;

		private LabelButtonUIViewEx selectedButton;

		/// <summary>
		/// A set flag means the panel's data changed while it was hidden and it reloads when next
		/// displayed.
		/// </summary>
		private bool sectionListViewPendingReload = false;
		private bool materialListViewPendingReload = false;
		private bool loadPanelPendingReload = false;
		private bool casesPanelPendingReload = false;
		private bool settingsViewPendingReload = false;

		/// <summary>
		/// Filled in by layoutHeader during layout.
		/// </summary>
		private rectangle backgroundCell, contentCell;

		#endregion

		#region Initialization.

		#pragma warning disable
		public override void create()
		{

			selectSectionPanel = new ixsavo.view.geometrylibrary.SelectCrossSectionPanel();
			beamPanel = new BeamPanel();
			materialLibraryPanel = new MaterialLibraryPanel();
			settingsView = new ixsavo.view.settings.ApplicationSettingsPanel();

			showCasesButton = new LabelButtonUIViewEx();
			showCasesButton.Text = "Cases";
			showMaterialButton = new LabelButtonUIViewEx();
			showMaterialButton.Text = "Materials";
			showSectionsButton = new LabelButtonUIViewEx();
			showSectionsButton.Text = "Sections";
			showSettingsButton = new LabelButtonUIViewEx();
			showSettingsButton.Text = "Settings";

			// Starts on the beam panel with the Cases button active.
			selectedView = beamPanel;
			selectedButton = showCasesButton;
		}
		#pragma warning restore

		#endregion

		#region Style, Layout.

		public override void style()
		{
			theme.stylize(ViewRole.Bar, this);

			styleButtons();
		}

		public override void wireEvents()
		{
			showCasesButton.MouseDown += onShowCasesButtonMouseDown;
			showMaterialButton.MouseDown += onShowMaterialButtonMouseDown;
			showSectionsButton.MouseDown += onShowSectionsButtonMouseDown;
			showSettingsButton.MouseDown += onShowSettingsButtonMouseDown;

			theme.onSharedUnitsChanged += onSharedUnitsChanged;
			theme.onNotationSettingsChanged += onNotationSettingsChanged;
			theme.onFlippedCodesChanged += onFlippedCodesChanged;

			selectSectionPanel.onCrossSectionSelect += onCrossSectionSelected;
			materialLibraryPanel.materialSelected += onMaterialSelected;

			beamPanel.onUserSelectedMaterial += onBeamPanelUserSelectedMaterial;
			beamPanel.onSelectCrossSection += onBeamPanelSelectCrossSection;

			// Changing the selected beam refreshes the beam panel.
			_frameDesignViewController.diagramsInteractionController.onSelectionChanged += updateBeamPanel;
			// The load cases panel uses the selected load controller's load case view model.
			beamPanel.loadCasesPanel.loadCaseVM = _frameDesignViewController.diagramsInteractionController.selectedLoadController.loadCaseVM;
		}

		public override void unwireEvents()
		{
			showCasesButton.MouseDown -= onShowCasesButtonMouseDown;
			showMaterialButton.MouseDown -= onShowMaterialButtonMouseDown;
			showSectionsButton.MouseDown -= onShowSectionsButtonMouseDown;
			showSettingsButton.MouseDown -= onShowSettingsButtonMouseDown;

			theme.onSharedUnitsChanged -= onSharedUnitsChanged;
			theme.onNotationSettingsChanged -= onNotationSettingsChanged;
			theme.onFlippedCodesChanged -= onFlippedCodesChanged;

			selectSectionPanel.onCrossSectionSelect -= onCrossSectionSelected;
			materialLibraryPanel.materialSelected -= onMaterialSelected;

			beamPanel.onUserSelectedMaterial -= onBeamPanelUserSelectedMaterial;
			beamPanel.onSelectCrossSection -= onBeamPanelSelectCrossSection;

			_frameDesignViewController.diagramsInteractionController.onSelectionChanged -= updateBeamPanel;
		}

		public override void LayoutSubviews()
		{
			rectangle frame = this.relativeRenderFrame;

			// A zero-area frame skips layout.
			if (frame.area == 0.0f)
				return;

			// A negative expansion insets the frame by one space on every side.
			PortableCellView.expandRectangle(ref frame, -theme.space);

			// Lays out the header band and returns the frame left below it.
			frame = PortableCellView.layoutHeader
			(
				theme,
				ref backgroundCell,
				ref contentCell,
				frame,
				theme.labelHeight,
				theme.labelHeight + (2 * theme.space),
				0,
				theme.space,
				theme.space,
				0,
				ViewRole.Bar,
				ViewRole.Bar,
				ViewRole.Bar
			);

			for (int i = 0; i < 4; ++i)
			{
				rectangle subframe = frame;
				// Each button takes an equal share of what is left. Example: 400 wide gives 400/4,
				// then 300/3, 200/2 and 100/1, so 100 each.
				PortableCellView.cutLeftRectangle(ref subframe, ref frame, frame.width / (4 - i));
				switch (i)
				{
					case 0: showCasesButton.relativeRenderFrame = subframe; break;
					case 1: showMaterialButton.relativeRenderFrame = subframe; break;
					case 2: showSectionsButton.relativeRenderFrame = subframe; break;
					case 3: showSettingsButton.relativeRenderFrame = subframe; break;
				}
			}

			selectedView.relativeRenderFrame = frame;
		}
		#endregion

		#region Helpers

		/// <summary>
		/// The button of the panel being shown is hidden; the other three stay visible.
		/// </summary>
		private void setHiddenFlags()
		{
			showCasesButton.hidden = selectedView == beamPanel;
			showMaterialButton.hidden = selectedView == materialLibraryPanel;
			showSectionsButton.hidden = selectedView == selectSectionPanel;
			showSettingsButton.hidden = selectedView == settingsView;
		}

		private void displayCrossSectionSelectPanel()
		{
			// The old panel is hidden before the swap so two panels never show at once.
			selectedView.hidden = true;
			selectedView = selectSectionPanel;

			styleButtons();
			setHiddenFlags();
			LayoutSubviews();

			// Opening the section list clears the unsaved-changes and add-new-shape flags every
			// time.
			selectSectionPanel.setHasUnsavedChanges(false);
			selectSectionPanel.setShouldAddNewShape(false);
			if (sectionListViewPendingReload) { updateSectionsView(); sectionListViewPendingReload = false; }

			// The panel gets the tool panel's own frame, then is styled and shown.
			selectedView.relativeRenderFrame = relativeRenderFrame;
			selectedView.style();
			selectedView.hidden = false;
		}

		private void displayMaterialSelectPanel()
		{
			selectedView.hidden = true;
			selectedView = materialLibraryPanel;

			styleButtons();
			setHiddenFlags();
			LayoutSubviews();

			// For materials the reload comes after styling, and a layout pass runs once it is
			// visible.
			materialLibraryPanel.relativeRenderFrame = relativeRenderFrame;
			materialLibraryPanel.style();
			if (materialListViewPendingReload) { updateMaterialListView(); materialListViewPendingReload = false; }
			materialLibraryPanel.hidden = false;

			materialLibraryPanel.LayoutSubviews();
		}

		private void displaySettingsPanel()
		{
			selectedView.hidden = true;
			selectedView = settingsView;

			styleButtons();
			setHiddenFlags();
			LayoutSubviews();

			settingsView.relativeRenderFrame = relativeRenderFrame;
			settingsView.style();
			if (settingsViewPendingReload) { updateSettingsView(); settingsViewPendingReload = false; }
			settingsView.hidden = false;

			settingsView.LayoutSubviews();
		}

		private void displayBeamPanel()
		{
			selectedView.hidden = true;
			selectedView = beamPanel;
			// The beam panel reloads before styling, and one reload clears both the load and the
			// cases flags.
			if (loadPanelPendingReload || casesPanelPendingReload) { updateBeamPanel(); loadPanelPendingReload = false; casesPanelPendingReload = false; }

			styleButtons();
			setHiddenFlags();
			LayoutSubviews();

			selectedView.relativeRenderFrame = relativeRenderFrame;
			selectedView.style();
			selectedView.hidden = false;
		}

		private void styleButtons()
		{
			// The selected button gets the active role and the rest the inactive role.
			theme.stylize((selectedButton == showCasesButton) ? ViewRole.ToolIndicatorActive : ViewRole.ToolIndicatorInactive, showCasesButton);
			theme.stylize((selectedButton == showMaterialButton) ? ViewRole.ToolIndicatorActive : ViewRole.ToolIndicatorInactive, showMaterialButton);
			theme.stylize((selectedButton == showSectionsButton) ? ViewRole.ToolIndicatorActive : ViewRole.ToolIndicatorInactive, showSectionsButton);
			theme.stylize((selectedButton == showSettingsButton) ? ViewRole.ToolIndicatorActive : ViewRole.ToolIndicatorInactive, showSettingsButton);
		}

		// Arrange to reload the lists when they become visible.
		// Example: Materials are edited in the library, case is recalculated. Materials are not touched in the cases panel, but we must update.
		public void onDocumentReloaded()
		{
			// Every flag is set, including the visible panel's, so that panel reloads at once here
			// and again when it is next displayed.
			sectionListViewPendingReload = true;
			materialListViewPendingReload = true;
			loadPanelPendingReload = true;
			casesPanelPendingReload = true;
			settingsViewPendingReload = true;

			// Reload active panel immediately.
			if (selectedView == materialLibraryPanel)
				updateMaterialListView();
			else if (selectedView == selectSectionPanel)
				updateSectionsView();
			else if (selectedView == beamPanel)
				updateBeamPanel();
			else if (selectedView == settingsView)
				updateSettingsView();
		}

		/// <summary>
		/// Used by the theme's unit, notation and flipped-code changes, and has the same effect as
		/// a document reload.
		/// </summary>
		public void materialAndCrossSectionReceiveProps()
		{
			sectionListViewPendingReload = true;
			materialListViewPendingReload = true;
			loadPanelPendingReload = true;
			casesPanelPendingReload = true;
			settingsViewPendingReload = true;

			// Reload active panel immediately.
			if (selectedView == materialLibraryPanel)
				updateMaterialListView();
			else if (selectedView == selectSectionPanel)
				updateSectionsView();
			else if (selectedView == beamPanel)
				updateBeamPanel();
			else if (selectedView == settingsView)
				updateSettingsView();
		}

		public void receiveProps(casespanel.beam_cell_view_data[] beams)
		{
			// The beams go to the frame controller before the beam panel refreshes, so the panel
			// reads the new selection.
			_frameDesignViewController.receiveProps(beams);
			updateBeamPanel();
		}

		private void updateSettingsView()
		{
			// Settings show the frame controller's units, notation and moment sign.
			settingsView.receiveProps(_frameDesignViewController.userContext.units, _frameDesignViewController.userContext.numberDisplayNotation, _frameDesignViewController.userContext.flipMomentSign);
		}

		private void updateMaterialListView()
		{
			materialLibraryPanel.receiveProps();
		}

		private void updateSectionsView()
		{
			selectSectionPanel.receiveProps();
		}

		public void updateBeamPanel()
		{
			// Layout runs first, then the selected beam's section variables are passed in, then
			// the controller is told. The selected beam must exist.
			beamPanel.LayoutSubviews();
			beamPanel.receiveBeams_target(_frameDesignViewController.diagramsInteractionController.selectedBeam.edm_cross_section_variables);
			_frameDesignViewController.receiveSelectedBeam();
		}

		public void onDatabaseListsNeedRefresh()
		{
			// Both lists reload at once whether shown or not; no pending flag is set.
			materialLibraryPanel._callback_reloadList();
			selectSectionPanel._callback_reloadList();
		}

		#endregion

		#region Event Handlers

		private void onShowCasesButtonMouseDown(IPortableView sender)
		{
			selectedButton = showCasesButton;
			displayBeamPanel();
		}

		private void onShowMaterialButtonMouseDown(IPortableView sender)
		{
			selectedButton = showMaterialButton;
			displayMaterialSelectPanel();
		}

		private void onShowSectionsButtonMouseDown(IPortableView sender)
		{
			selectedButton = showSectionsButton;
			displayCrossSectionSelectPanel();
		}

		private void onShowSettingsButtonMouseDown(IPortableView sender)
		{
			selectedButton = showSettingsButton;
			displaySettingsPanel();
		}

		private void onSharedUnitsChanged(LightweightUserUnitsFacade units)
		{
			materialAndCrossSectionReceiveProps();
		}

		private void onNotationSettingsChanged(number_display_formatting notation)
		{
			materialAndCrossSectionReceiveProps();
		}

		private void onFlippedCodesChanged(bool flipped)
		{
			materialAndCrossSectionReceiveProps();
		}

		private void onMaterialSelected(PortableCellView cell, material_list_view_row material)
		{
			// Picking a material returns to the beam panel.
			selectedButton = showCasesButton;
			displayBeamPanel();
		}

		private void onCrossSectionSelected(ShapeInfo shape, int rotation)
		{
			// Picking a section returns to the beam panel.
			selectedButton = showCasesButton;
			displayBeamPanel();
		}

		private void onBeamPanelUserSelectedMaterial(PortableCellView cell, string renderHint)
		{
			// The beam panel's material request opens the material library and marks its button.
			selectedButton = showMaterialButton;
			displayMaterialSelectPanel();
		}

		private void onBeamPanelSelectCrossSection(LabelButtonUIViewEx button)
		{
			// The beam panel's section request opens the section list and marks its button.
			selectedButton = showSectionsButton;
			displayCrossSectionSelectPanel();
		}

		#endregion
	}
}
