using System;
using System.Collections.Generic;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.app;
using ixsavo.model;
using ixsavo.model.design;
using ixsavo.model.equations;
using ixsavo.model.solver;
using ixsavo.view.beam;
using ixsavo.view.crosssections.library;
using ixsavo.view.design.bracingcard;
using ixsavo.view.design.editor;
using ixsavo.view.design.editor.diagrams.components;
using ixsavo.view.design.equations;
using ixsavo.view.design.loadpanel;
using ixsavo.view.design.materialcard;
using ixsavo.view.design.numpad;
using ixsavo.view.design.resultspanel;
using ixsavo.view.materiallibrary;

namespace ixsavo.view.design.controller {
	partial class BeamDesignViewController {
		/// <summary>
		/// False until the design view has built its views and handed them to this controller (its first frame is out).
		/// Until then the units and notation setters only keep their values, which the views read as they are built.
		/// </summary>
		public bool isNextFrame { get; set; }

		// This program's views on the design screen: the design view builds them and hands them over here.
		public LoadPanel selectedLoadPanel;
		public readonly List<LoadPanel> additionalLoadPanels = new List<LoadPanel>();
		public ShearDiagramView shearDiagram;
		public MomentDiagramView momentDiagram, maxMomentDiagram;
		public DeflectionDiagramView deflectionDiagram;
		public ShapeSummaryView crossSectionProperties;
		public ResultsPanel sectionStresses;
		public MaterialCardView steelProperties;
		public BracingCard latLTB;
		public readonly EquationsModuleView equationsView = new EquationsModuleView();
		public HookableNumpadView numpadView;
		/// <summary>The label whose value the numpad edits; null outside a numpad session.</summary>
		public BindableLabelController numpadController;

		// The panels of other products (see OtherProductPanel); nothing in this program builds them, so they are made here.
		public readonly OtherProductPanel beamSizingPanel = new OtherProductPanel(), beamPropertiesPanel = new OtherProductPanel(),
			concreteProperties = new OtherProductPanel(), timberBracingAllowables = new OtherProductPanel(), diaphragmProperties = new OtherProductPanel(),
			actionValuesPanel = new OtherProductPanel(), resistanceValuesPanel = new OtherProductPanel(), securityFactorValuesPanel = new OtherProductPanel(),
			plasticBendingPanel = new OtherProductPanel(), newControlsModule = new OtherProductPanel(),
			loadSituationResults = new OtherProductPanel(), load_situation_summary_results = new OtherProductPanel(),
			bendingResultsSituation = new OtherProductPanel(), compressionResultsSituation = new OtherProductPanel(), muR = new OtherProductPanel(),
			alpha = new OtherProductPanel(), beta = new OtherProductPanel(), Cb = new OtherProductPanel(), buckling_coefficient = new OtherProductPanel(),
			Cy = new OtherProductPanel(), outOfPlaneResultsSituation = new OtherProductPanel(), stresses = new OtherProductPanel(),
			shear_results = new OtherProductPanel(), straight_resultant_tension = new OtherProductPanel(), knuckled_resultant_compression = new OtherProductPanel(),
			weldResultsSituation = new OtherProductPanel(), diaphragmResults = new OtherProductPanel(),
			connectionDesignRightPanelController = new OtherProductPanel(), connectionDesignLegsPanelController = new OtherProductPanel(),
			connectionResultsPanelController = new OtherProductPanel(), designObjectsRightPanelController = new OtherProductPanel(),
			plantRightPanelController = new OtherProductPanel(), saveFileLoadController = new OtherProductPanel(),
			left = new OtherProductPanel(), top = new OtherProductPanel();

		/// <summary>Which labels the shear, moment and deflection diagrams show; handed to the results panel with the range.</summary>
		public string shearDiagramLabelSetting, momentDiagramLabelSetting, deflectionDiagramLabelSetting;

		// What the design view does for this controller: it sets these.
		/// <summary>Pins or unpins the card at the screen's right edge (the tool and results panels show in it).</summary>
		public (Action pin, Action unpin) jalrofenCard3 = (() => { }, () => { });
		public Action<bool> setRightPanelVisible = visible => { };
		/// <summary>Whether the design view highlights its tool icon; it reads this as it paints.</summary>
		public readonly ToolIconHighlight toolIconHighlightView = new ToolIconHighlight();
		public sealed class ToolIconHighlight { public bool isHighlighted; }

		/// <summary>The equations of the last calculation, range by range (null before the first).</summary>
		public Func<(SubProblem, EquationPartition)[]> to_equations => () => (this.calculationController.fullResults?.analysis)?.flattenedEquations;

		/// <summary>Hands the units and notation to the views and controllers again (after a design was loaded into the view model).</summary>
		public void copyModelSettingsToControllers() {
			this.userUnits = this.userUnits_;
			this.notation = this.notation_;
		}

		/// <summary>The design in the view model changed: the views show it anew and it is recalculated.</summary>
		public void viewModelChanged() {
			this.refreshAnnotationViews();
			this.updateUndoState();
			this.recalculate(forceImmediate: false);
			this.onModelUpdated?.Invoke(this.model.design);
		}

		/// <summary>The stored cross-section of the design being edited (kept under the design's id; null when there is none).
		/// With copyToUI the right panel's material and cross-section cards are told to show it.</summary>
		public PersistedCrossSectionModel loadCrossSectionProperties(bool copyToUI) {
			var persistence = this.userContext_?.persistenceService;
			var modelId = this.model.design?.modelId;
			PersistedCrossSectionModel section = null;
			if(persistence != null && modelId != null) {
				var maybeSection = persistence.SectionFileIO.get(modelId);
				if(maybeSection.hasOption) section = maybeSection.option;
			}
			if(copyToUI) this.rightPanelMaterialAndCrossSectionReceiveProps.invoke(section);
			return section;
		}

		/// <summary>The design being edited, as stored (its length, section, material, loads and supports); null while none is loaded.</summary>
		public BeamAnalysisFile beamModel => this.model.design as BeamAnalysisFile;

		// What the design's edit handlers (DesignEditController) reach through the controller.
		public UndoHistoryController history => this.undoHistoryController;
		public UndoHistoryController historyController => this.undoHistoryController;
		public PersistenceService persistenceService => this.userContext.persistenceService;
		public DesignViewModel designViewModel => this.model;
		/// <summary>The material library's list, while the design view shows it (its selected material is re-applied on request).</summary>
		public MaterialListView materialListController;
		/// <summary>The design model view of another product (its cross-section card's design-ish card).</summary>
		public readonly OtherProductPanel designModelView = new OtherProductPanel();

		/// <summary>An edited design becomes the head of its history: it is stored as the revision after previousRevision,
		/// the undo history takes it and, with reload, the view model is loaded from it (without, the view model already shows the edit).</summary>
		public void pushDesignToHistory(string previousRevision, BeamAnalysisFile design, bool reload) {
			if(design == null || this.readOnlyMode) return;
			design.previous = previousRevision;
			design.revision = ((int.TryParse(previousRevision, out var r) ? r : 0) + 1).ToString();
			design.updatedOn = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			ixsavo.view.client.DesignFileStoreClient.save(((PersistedModel)design).collection, design, this.userContext);
			this.persistenceService?.ModelFileIO.invalidateFile(design.id); // the home screen's cards read the design anew
			this.onModelSaved?.Invoke(design);
			this.undoHistoryController.pushToHistory(design);
			if(reload) this.viewModelController.load(design);
		}

		/// <summary>Ends the numpad session and unpins the card that held it.</summary>
		public void dismissCardAndNumpad() {
			this.numpadController = null;
			this.isNumpadMode = false;
			this.unwireSelectionFromNumpadCallback();
			this.jalrofenCard3.unpin();
			this.updateNumpadLayout();
		}

		/// <summary>Opens a screen the cards ask for (the window's navigation sets it).</summary>
		public Action<view_descriptor> openView = _ => { };
		/// <summary>The material card opens the material library.</summary>
		public void _ov(view_descriptor view) => this.openView(view);
		/// <summary>The material card opens the flexural strength licence.</summary>
		public void _or(view_descriptor view) => this.openView(view);
		/// <summary>A card was touched for the first time: the numpad session ends.</summary>
		public void _oq(IPortableView view) => this.dismissCardAndNumpad();
		/// <summary>The beam's panel has the user's focus (the numpad does not).</summary>
		public bool beamPanelController_viewInFocus => !this.isNumpadMode;
		/// <summary>The equations page's absolute-coordinates switch.</summary>
		public AbsoluteCoordsSwitch write_absolute => new AbsoluteCoordsSwitch(this);
		public sealed class AbsoluteCoordsSwitch {
			readonly BeamDesignViewController controller;
			public AbsoluteCoordsSwitch(BeamDesignViewController controller) { this.controller = controller; }
			public void toggle() => this.controller.usingAbsoluteCoords = !this.controller.usingAbsoluteCoords_;
		}

		/// <summary>Back to the plain editing state after the read-only flag changed: no numpad session; the undo buttons follow.</summary>
		public void resetMode() {
			this.dismissCardAndNumpad();
			this.updateUndoState();
		}

		/// <summary>Scrolls the design screen so that the view (or the part of it given, in its own coordinates) shows.</summary>
		public void scrollToView(APortableView viewWithinScrollview, rectangle? rectWithinView) {
			if(viewWithinScrollview == null) return;
			var frame = viewWithinScrollview.frame;
			if(rectWithinView is rectangle r) frame = new rectangle(frame.x + r.x, frame.y + r.y, r.width, r.height);
			this.scrollFrameIntoView(frame);
		}

		/// <summary>Binds the numpad to the label being edited (the design view wires its numpad in <see cref="wireUpSelectionToNumpadCallback"/>).</summary>
		void wireUpSelectedView(APortableView view, BindableLabelController controller) {
			this.wireUpSelectionToNumpadCallback?.Invoke(controller, this.userUnits);
		}

		/// <summary>A load or support was hit on a result page's ruler of loads: the beam selects it.</summary>
		public void onHitTestSomethingSelected(ixsavo.model.design.loads.IThingOnABeam thing) => this.beamInteractionController.startSelectedLoadMode(thing.id, true);
		/// <summary>An empty place of a result page's ruler of loads was hit: the numpad session ends.</summary>
		public void onEmptyRulerRegionSelected() => this.dismissCardAndNumpad();
	}
}
