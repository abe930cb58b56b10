using System;
using System.Threading.Tasks;
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.app;
using jalrofen.common.render;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.numerics.quantity;
using jalrofen.system;
using jalrofen.view;
using jalrofen.desktop;
using jalrofen.common;
using jalrofen.appkit.@internal;
using beamer.common.values;
using BeamLimitChecks;
using ixsavo.limitchecks;
using ixsavo.model;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.econ.design_object;
using ixsavo.model.equations;
using ixsavo.model.limitchecks.evaluation;
using ixsavo.model.limitchecks.metasummary;
using ixsavo.model.limitchecks.solving;
using ixsavo.model.limitchecks.standards;
using ixsavo.model.plots;
using ixsavo.model.solver;
using ixsavo.services;
using ixsavo.view;
using ixsavo.view.beam;
using ixsavo.view.beam.controller;
using ixsavo.view.design.bottomruler;
using ixsavo.view.design.controller.edit;
using ixsavo.view.design.diagrams;
using ixsavo.view.design.editor;
using ixsavo.view.design.editor.diagrams.components;
using ixsavo.view.design.numpad;
using ixsavo.view.design.ruler;
using ixsavo.view.design.utils;
using ixsavo.view.resultsmodule.diagrams;
using ixsavo.view.design.connections;
using ixsavo.view.design.monopile;
using ixsavo.memory;
using static ixsavo.model.equations.algebra.Expr;
using static ixsavo.model.worksheet.symbols;
using ixsavo.view.benchmark;
using ixsavo.model.solver.sizing;
using ixsavo.model.worksheet;
using ixsavo.model.shapes;
using beamer.common.render;
using beamer.common;
using beamer.common.render.animator;
using beamer.common.commands;
using framework_data;
using limitstate;
using ixsavo.memory.commands;
using ixsavo.view.shareddesignversions;
using ixsavo.btd;
using ixsavo.app;
using beamer.common.render.composite;
using ixsavo.view.design.transportation;
using ixsavo.view.design.channelshoe;
using ixsavo.view.design.diagrams.foundations;
using channelshoe.transportbrace;
using PlantRightPanel = ixsavo.view.design.controller.OtherProductPanel;
using System.Collections.Generic;
using ixsavo.view.crosssections.library;
using ixsavo.view.design.bracingcard;
using ixsavo.view.design.equations;
using ixsavo.view.design.loadpanel;
using ixsavo.view.design.materialcard;
using ixsavo.view.design.resultspanel;
using ixsavo.view.materiallibrary;
using ixsavo.view.home;
using System.IO;
using jalrofen.core.config;
using jalrofen.system.data;
using ixsavo.view.app;
namespace ixsavo.view.design.controller {
    partial class BeamDesignViewController:GlobalNumpadController {
        /// <summary>
        /// Each sub-controller gets this controller as its back-reference here, before anything can
        /// call it. Every throttled action shares diagramThrottleDelay, which is 32 ms.
        /// </summary>
        public BeamDesignViewController() {
            this.model = new DesignViewModel();
            this.modelReadWrite = new ReaderWriterMutex();
            this.calculationController = new CalculationController { controller = this };
            this.undoHistoryController = new UndoHistoryController { designViewController = this };
            this.keyHandlerController = new KeyHandlerController { designViewController = this };
            this.resultsBroadcastController = new ResultsBroadcastController { controller = this };
            this.editController = new DesignEditController { controller = this };
            this.viewModelController = new DesignViewModelController { controller = this };
            this.beamInteractionController = new BeamInteractionController();
            this.rulerModel = new RulerPseudoModel();
            this.verticalRulerModel = new RulerPseudoModel();
            this.propagateToMaterialCard = new ThrottledAction<BeamAnalysisModel>(diagramThrottleDelay);
            // The callback drops its argument and reads the range controller's current ends when
            // it runs, so the value passed to invoke is not used.
            this.propagateRangeToResultsPanel = new ThrottledAction<PlotsBottomRulerViewModel>(diagramThrottleDelay) { callback = _ => this._propagateRangeToResultsPanel() };
            this.onDocumentReloaded = new ThrottledAction<object>(diagramThrottleDelay);
            this.rightPanelMaterialAndCrossSectionReceiveProps = new ThrottledAction<object>(diagramThrottleDelay);
            this.onDatabaseListsNeedRefresh = new ThrottledAction<object>(diagramThrottleDelay);
            this.propagateToLoadsPanel = new ThrottledAction<object>(diagramThrottleDelay);
            this.propagateVerticalDiagramRulerToResultsPanel = new ThrottledAction<vertical_pointer_results?>(diagramThrottleDelay);
        }
        public CalculationController calculationController;
        // Raised after each calculation of the design (by its calculation controller).
        public event Action<SHBeamCalculationResult> BeamCalculated { add => this.calculationController.BeamCalculated += value; remove => this.calculationController.BeamCalculated -= value; }
        public UndoHistoryController undoHistoryController;
        public KeyHandlerController keyHandlerController;
        public ResultsBroadcastController resultsBroadcastController;
        public DesignEditController editController;
        /// <summary>
        /// Note controller signals might not be thread-safe.
        /// </summary>
        public DesignViewModelController viewModelController;
        /// <summary>
        /// Note this is not a property, since it doesn't change.
        /// </summary>

		public readonly DesignViewModel model;
		/// <summary>
		/// Guards model. The calculation reads the design under its read side, and the view model
		/// is loaded under its write side.
		/// </summary>
		public readonly ReaderWriterMutex modelReadWrite;

		public BeamInteractionController beamInteractionController;

		/// <summary>
		/// Null until userUnits is first set, because that setter creates it.
		/// </summary>
		public EquationsSelectedRangeController equationsSelectedRangeController;
		

		public RulerPseudoModel rulerModel, verticalRulerModel;

		public Action<FocusableView> requestViewsToClearInteraction = a => { };
		public Action<rectangle> scrollFrameIntoView = a => { };
		public Action updateNumpadLayout = () => { };
		public Action invalidateScrollViewAndMessageViewCallback = () => { };
		public Action<APortableView> invalidateScrollViewGeometryCardsCallback = sender => { };



		user_context? userContext_;
		/// <summary>
		/// The getter turns an unset context into default. Code that must know whether a context
		/// was set reads userContext_ instead, as beamViewSelectionChanged does.
		/// </summary>
		public user_context userContext { [MethodImpl(MethodImplOptions.NoInlining)] get => userContext_ ?? default; [MethodImpl(MethodImplOptions.NoInlining)] set {
    	this.userContext_=value;
    }}
		bool readOnlyMode_;
		public bool readOnlyMode { [MethodImpl(MethodImplOptions.NoInlining)] get => readOnlyMode_; [MethodImpl(MethodImplOptions.NoInlining)] set {
    	// The interaction controller takes the flag before resetMode runs. Every set, even to the
    	// same value, ends the numpad session and refreshes the undo state.
    	this.beamInteractionController.interactiveReadOnlyMode=value;
    	this.readOnlyMode_=value;this.resetMode();
    }}
		bool usingAbsoluteCoords_;
		public bool usingAbsoluteCoords { get => usingAbsoluteCoords_; [MethodImpl(MethodImplOptions.NoInlining)] set {
    	this.usingAbsoluteCoords_=value;
    }}




		public ThrottledAction<BeamAnalysisModel> propagateToMaterialCard;
		/// <summary>
		/// Static, so it holds its value before the first constructor reads it: 32 ms for every
		/// throttled action built there.
		/// </summary>
		private static int diagramThrottleDelay = 32;


		/// <summary>
		/// In order to avoid lock contention, we collect what we want to communicate to the results panel here, and then wait for acknowledgment in the form of informResultsPanelImmediately getting called (always on the main thread). 
		/// 
		/// ResultsBroadcastController.sendRangeChangesImmediate does the actual propagation.
		/// </summary>
		public readonly ThrottledAction<PlotsBottomRulerViewModel> propagateRangeToResultsPanel;

		public readonly ThrottledAction<object> onDocumentReloaded;
		public readonly ThrottledAction<object> rightPanelMaterialAndCrossSectionReceiveProps;
		public readonly ThrottledAction<object> onDatabaseListsNeedRefresh;
        
        public readonly ThrottledAction<object> propagateToLoadsPanel;
		public readonly ThrottledAction<vertical_pointer_results?> propagateVerticalDiagramRulerToResultsPanel;
        
		public Action<limits_model> propagateToLimitsPanel = a => { };
		Action deferredRefresh = () => { };

		public Action relayoutScrollView = () => { }, updateUndoState = () => { }, refreshAnnotationViews = () => { },onTimestampUpdated = () => { }, showHideLeftRightButtons = () => { };
		public Action<string> displayResultsPage;
		public Action closeResultsPage = () => { };
		number_display_formatting notation_;
		LightweightUserUnitsFacade userUnits_;
		public LightweightUserUnitsFacade userUnits { [MethodImpl(MethodImplOptions.NoInlining)] get => userUnits_; [MethodImpl(MethodImplOptions.NoInlining)] set {
    	this.userUnits_ = value;
    	// The range controller is made on the first units set and kept afterwards.
    	// throttledPropagateVisibleEquationPageIndex and syncNumpadWithTouchUpdate write into it,
    	// so userUnits must be set before them.
    	this.equationsSelectedRangeController = equationsSelectedRangeController??new EquationsSelectedRangeController { 
			appController = this
		};
		// Before the views are built only the value is kept; copyModelSettingsToControllers sets
		// it again once they exist.
		if(!viewsBuilt) return;
		this.selectedLoadPanel?.setUserUnits(value);
		foreach(var r in this.additionalLoadPanels)
			r.setUserUnits(value);
		this.beamInteractionController.userUnits=value;
		// Views reached without ?. must all be set once viewsBuilt is true; those reached with ?.
		// may be absent.
		this.shearDiagram.style(this.userUnits, this.notation);
		this.momentDiagram.style(this.userUnits, this.notation);
		this.maxMomentDiagram?.style(this.userUnits, this.notation);
		this.deflectionDiagram.style(this.userUnits, this.notation);
		foreach(var d in new DiagramView[] { this.slopeDiagram, this.shearStressDiagram, this.topBendingStressDiagram, this.bottomBendingStressDiagram })
			d?.style(this.userUnits, this.notation);
		this.beamSizingPanel.style(this.userUnits, this.notation);
		this.beamPropertiesPanel.style(this.userUnits, this.notation);
		this.bracingCard?.style(this.userUnits, this.notation);
		this.crossSectionProperties?.style(this.userUnits, this.notation);
		this.sectionStresses?.style(this.userUnits, this.notation);
		this.steelProperties.style(this.userUnits, this.notation);
		this.concreteProperties.setUnitsAndDecimals(this.userUnits , this.notation);
		this.timberBracingAllowables.style(this.userUnits, this.notation);
		this.diaphragmProperties.style(this.userUnits, this.notation);
		this.actionValuesPanel.style(this.userUnits, this.notation);
		this.resistanceValuesPanel.style(this.userUnits, this.notation);
		this.securityFactorValuesPanel.style(this.userUnits, this.notation);
		this.plasticBendingPanel.style(this.userUnits, this.notation);
		this.newControlsModule.style(this.userUnits, this.notation);
		this.loadSituationResults.style(value, notation); // toplevel, should include toplevel card
		this.load_situation_summary_results.style(value, notation);
		// Each results panel takes the new units with the current notation.
		foreach(var r in new[] {bendingResultsSituation, compressionResultsSituation, muR, alpha, beta, Cb, buckling_coefficient, Cy, outOfPlaneResultsSituation, stresses, shear_results, straight_resultant_tension, knuckled_resultant_compression, weldResultsSituation}) {
			r.setUserUnits (value, notation); //results card; this depends on the specific stress situation results shown... and returns whether the row is hidden
		}
    	this.diaphragmResults.style(this.userUnits, this.notation);
		this.connectionDesignRightPanelController.style(this.userUnits, this.notation);
		this.connectionDesignLegsPanelController.style(this.userUnits, this.notation);
		this.connectionResultsPanelController.style(this.userUnits, this.notation);
    }}
		bool flipMoment_, displayingToolPanel_, displayingResultsPanel_;
		Action deferredUpdate = () => { };
		public number_display_formatting notation { [MethodImpl(MethodImplOptions.NoInlining)] get => notation_; [MethodImpl(MethodImplOptions.NoInlining)] set {
    	this.notation_=value;
		// As with userUnits, the value is only stored until the views exist.
		if(!viewsBuilt) return;
		this.notation_=value;
		if(this.selectedLoadPanel!=null) this.selectedLoadPanel.notation=value;
		foreach(var r in this.additionalLoadPanels)
			r.notation=value;
		this.shearDiagram.style(this.userUnits, this.notation);
		this.momentDiagram.style(this.userUnits, this.notation);
		this.maxMomentDiagram?.style(this.userUnits, this.notation);
		this.deflectionDiagram.style(this.userUnits, this.notation);
		foreach(var d in new DiagramView[] { this.slopeDiagram, this.shearStressDiagram, this.topBendingStressDiagram, this.bottomBendingStressDiagram })
			d?.style(this.userUnits, this.notation);

		this.beamSizingPanel.style(this.userUnits,this.notation);
		this.beamPropertiesPanel.style(this.userUnits, this.notation);
		this.bracingCard?.style(this.userUnits,this.notation);
		this.crossSectionProperties?.style(this.userUnits,this.notation);
		this.sectionStresses?.style(this.userUnits, this.notation);
		this.steelProperties .style(this.userUnits, this.notation);
		this.concreteProperties.setUnitsAndDecimals(this.userUnits, this.notation);
		this.timberBracingAllowables .style(this.userUnits, this.notation);
		this.diaphragmProperties.style(this.userUnits, this.notation);
		this.actionValuesPanel.style(this.userUnits, this.notation);
		this.resistanceValuesPanel.style(this.userUnits, this.notation);
		this.securityFactorValuesPanel.style(this.userUnits, this.notation);
		this.plasticBendingPanel.style(this.userUnits, this.notation);
		this.newControlsModule.style(this.userUnits, this.notation);

		this.loadSituationResults.style(this.userUnits, this.notation);	// toplevel, including toplevel card
		this.load_situation_summary_results.style(userUnits,value);
		foreach(var r in new[] {bendingResultsSituation, compressionResultsSituation, muR, alpha, beta, Cb, buckling_coefficient, Cy, outOfPlaneResultsSituation, stresses, shear_results, straight_resultant_tension, knuckled_resultant_compression, weldResultsSituation}) {
			r.setUserUnits(userUnits, value); //results card; this depends on the specific stress situation results shown... and returns whether the row is hidden
		}
		this.connectionDesignLegsPanelController.style(this.userUnits, this.notation);
		this.connectionDesignRightPanelController.style(this.userUnits, this.notation);
		this.connectionResultsPanelController.style(this.userUnits, this.notation);
	}}

		public bool flipMoment { get => flipMoment_; [MethodImpl(MethodImplOptions.NoInlining)] set {
    	this.flipMoment_=value;
    }}


		/// <summary>
		/// Both setters write into equationsSelectedRangeController, so they fail while it is still
		/// null, before userUnits is first set.
		/// </summary>
		public Action throttledPropagateVisibleEquationPageIndex {set => equationsSelectedRangeController.propagateVisibleEquationPageIndex = value; }
		public Action syncNumpadWithTouchUpdate {set => equationsSelectedRangeController.syncNumpadWithTouchUpdate = value; }

        public bool isNumpadMode {
            get; private set;
        }

		/// <summary>
		/// True only on a phone laid out landscape, and only while the results panel shows.
		/// </summary>
		public bool displayResultsModules => this.displayingResultsPanel && isHorizontalPhoneWithRightEdgeNumpad;

		public static bool isHorizontalPhoneWithRightEdgeNumpad {
			get { return UI.userInterfaceIdiomIsPhone && UI.portraitLayoutScore < UI.landscapeLayoutScore; }
		}
		public bool displayShapeEditor { 
			get => this.designObjectsRightPanelController.areShapeVisible;
		}
		/// <summary>
		/// Write-only. True pins the card and shows the right panel; false only unpins and leaves a
		/// numpad session as it is.
		/// </summary>
		public bool displayingToolPanel {set {
				this.displayingToolPanel_ = value;
				if(value) {
					this.jalrofenCard3.pin();
					this.setRightPanelVisible(true);
				}else
					this.jalrofenCard3.unpin();
				this.toolIconHighlightView.isHighlighted = value;
			} }
		/// <summary>
		/// Unlike the tool panel, hiding the results panel also ends the numpad session;
		/// dismissCardAndNumpad unpins as well.
		/// </summary>
		public bool displayingResultsPanel {get => displayingResultsPanel_; set {
				this.displayingResultsPanel_ = value;
				if(value) {
					this.setRightPanelVisible(true);
					this.jalrofenCard3.pin();
				} else {
					this.dismissCardAndNumpad();
				}
				this.showHideLeftRightButtons();

			} }
        /// <summary>
		/// When the user releases their mouse or finger down after dragging something. Generally also signals that a dialog can be dismissed.
		/// </summary>
		public void beamViewChangesCommitted() {
			this.beamInteractionController.dismissControlPointDialog();
		}
		/// <summary>
		/// When the user changes the selection. Receiving this signal triggers the beginning of a numpad session.
		/// </summary>
		public void beamViewSelectionChanged() {
			// Selection changes are ignored during a drag and in read-only mode. A numpad session
			// starts only once a user context has been set.
			if(!this.readOnlyMode && !this.beamInteractionController.isDragging) {
				this.beamInteractionController.handleSelectionChanged();
				if(this.userContext_!=null) this.triggerStartOrTransferNumpadMode(null, null, this.beamInteractionController.maybeSelectedController, null);
			}
		}
		public void beamViewModelChanging() {
			this.recalculate(forceImmediate: false);
		}
		public void recalculate(bool forceImmediate) {
			this.calculationController.recalculate(forceImmediate);
		}
		/// <summary>
		/// Does nothing in read-only mode. A non-null label starts a numpad session, moves the
		/// running one to it, or refreshes the value when the session already holds it. A null
		/// label ends the session. Moving between labels and ending both first ask the numpad view
		/// to release its document; when it refuses, the session stays as it was.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]	public void triggerStartOrTransferNumpadMode(APortableView viewWithinScrollview, rectangle? rectWithinView,BindableLabelController controller, FocusableView excludedView) {
    	if(!readOnlyMode) {
			if (controller!=null) {
				numpadView.GetNumpadSettingsFor(
					controller.settingsId,
					out var allowMinus,
					out var decimals,
					out var configureMinMax,
					out var showStandardFractions
				);
				// The same label again only refreshes the shown value in the else branch below,
				// without reapplying the numpad's settings.
				if(controller != this.numpadController) {
					if (this.numpadController != null) {
						if (!this.numpadView.transferDocumentFrom(excludedView)) {
							return; //returns false to rescind control from numpad view, e.g. if tablet, or if something with empty string
						}
						controller = this.beamInteractionController.labelAfterRebuild(controller); // the ended session's revision may have made the beam's views anew
					}
					// True only when no session was running. After a transfer above,
					// numpadController is still the old label, so the else branch moves the
					// running session.
					if (this.numpadController == null) {
						numpadView.TryParseValue(
							controller.displayValue,
                            out string value,
                            out var units
                        );
						numpadView.StartAsync(viewWithinScrollview,
							value,
							units!=null ? userUnits.labelFor(units): controller.displayUnits,
							controller.placeholder,
							controller.defaultValue,
							backspaceUndoable: 25,
                            hasMatchingUnits: true,
                            new PlacAttrs(showingOnly: controller.prefix, prefixMaxWidthPx: controller.prefixMaxWidthPx, nowrapMaxWidthPx: controller.uncutMaxWidthPx),
                            new PlacAttrs(showingOnly: controller.suffix, prefixMaxWidthPx: controller.suffixMaxWidthPx, nowrapMaxWidthPx: controller.uncutMaxWidthPx),
                            rectWithinView
						);
						if(jalrofen.desktop.os.runtimePlatform!=jalrofen.desktop.os.platform.iOS)numpadView.clickedAt(0);
						else numpadView.highlight(0, 0);
						numpadView.notation=notation;
						numpadView.allowNegative=allowMinus;
						numpadView.decimals=decimals;
						numpadView.configureMinAndMax = configureMinMax;
						numpadView.showStandardFractions = showStandardFractions;
                        this.equationsView.notifyPrimarySelectableValueWasBoundUsingNumpad(controller);
                        excludedView?.clearFocus();

						// --- begin synchronizing selections
						// When a row is selected, we scroll the scrollview to fit the row in the numpad area, leaving room (equal to the height of the numpad) on the bottom for the selected field.
						this.wireUpSelectedView(view: viewWithinScrollview, controller: controller);
					} else {
                        this.equationsView.notifyPrimarySelectableValueWasBoundUsingNumpad(controller);
                        // We're already in numpad mode, so we just move the ruler to the new location and reset the value
						numpadView.transferControlTo(viewWithinScrollview);
						numpadView.TryParseValue(controller.displayValue, out string value, out var units);
						var numpadValue = new NumpadValue(
							value, 
							defaultValue: controller.defaultValue ?? controller.defaultValue, 
							maybeValue: value.parse(out NumericValue nv)? nv : default(NumericValue?), 
							formattedValue: controller.displayValue,  //value switches between value and formattedValue depending on hasFocus
							formatPlaceholderFromValue: controller.format
						);
						numpadView.updateValueWithoutResetting(numpadValue);
						numpadView.notation=notation;
						numpadView.allowNegative=allowMinus;
						numpadView.decimals=decimals;
						numpadView.configureMinAndMax = configureMinMax;
						numpadView.showStandardFractions = showStandardFractions;
						this.wireUpSelectedView(view: viewWithinScrollview, controller: controller);
					}
					// The label is recorded only after the view has started or moved. From here
					// on, pushDesignToHistory treats edits on it as one revision.
					this.numpadController = controller;
					this.numpadController.hasFocus = true;
					this.updateNumpadLayout();
					this.isNumpadMode = true;

				} else {
					// Same as above except add a bit of padding below the value so that it's not jammed against the numpad when it's shown.
					numpadView.transferControlTo(viewWithinScrollview);
					numpadView.TryParseValue(
						controller.displayValue, 
						out var value, 
						out var units
					);
					var numpadValue = new NumpadValue(
						value, 
						defaultValue: controller.defaultValue ?? controller.defaultValue, 
						maybeValue: value.parse(out NumericValue nv)? nv : default(NumericValue?), 
						formattedValue: controller.displayValue,  //value switches between value and formattedValue depending on hasFocus
						formatPlaceholderFromValue: controller.format
					);
					numpadView.updateValueWithoutResetting(numpadValue);
					this.isNumpadMode = true;
					this.updateNumpadLayout();
				}
				// scrollToView returns at once for a null view, so a rectangle on its own scrolls
				// nothing.
				if(viewWithinScrollview!=null || rectWithinView != null) this.scrollToView(viewWithinScrollview: viewWithinScrollview, rectWithinView);
			} else {
				// When the numpad view keeps the document, the session and the beam's selected
				// range stay.
				if (!numpadView.transferDocumentFrom(excludedView)) return;
				this.numpadController=null;
				this.numpadEdit = default;
				this.beamInteractionController.overViewModel.selectedRange = default;
				this.isNumpadMode=false;
				this.dismissCardAndNumpad();
            }
		}}
        public Action<BindableLabelController, LightweightUserUnitsFacade> wireUpSelectionToNumpadCallback; 
        public Action unwireSelectionFromNumpadCallback = () => { };
		

		public void _propagateRangeToResultsPanel() {
			// The panel last sent is kept on the model, reused and changed in place; a fresh one
			// is made only before the first send.
			var r = model.propagatedPlantRight ?? new PlantRightPanel(userUnits);
			// If the selected left end differs from the current remote version's start, or there
			// is no current remote version, a new remote version is offered before the range is
			// written.
			if(equationsSelectedRangeController.maybeInterpolatedLeft!=this.saveFileLoadController.maybeCurrentRemoteVersion?.rangeFrom)
				this.modelReadWrite.performWriteSynchronouslyIfLocked(() => this.saveFileLoadController.offerNewRemoteVersionWithTitle(null, userUnits, force: true));
			r.snippingRangeStart = equationsSelectedRangeController.maybeInterpolatedLeft;
			r.snippingRangeEnd = equationsSelectedRangeController.maybeInterpolatedRight;
			r.shearDiagramLabelSetting = shearDiagramLabelSetting;
			r.momentDiagramLabelSetting = momentDiagramLabelSetting;
			r.deflectionDiagramLabelSetting = deflectionDiagramLabelSetting;
			//if the equations panel has not been scrolled to the selection, then the interpolated range may be incomplete.
			this.plantRightPanelController.reloadModel(r, userUnits, limits_model: null);
			
			// This also stores r as model.propagatedPlantRight, the object the next call starts
			// from.
			this.resultsBroadcastController.sendRangeChangesImmediate(r);
		}

		/// <summary>The transition between the plots ribbon and the analysis ribbon (the section editor turns its shape through it), and what steps its value.</summary>
		public RibbonTransitionController PlotsRibbonListAnalysisRibbonTransitionController { get; } = new RibbonTransitionController();
		public RibbonTransitionValueInterpolator PlotsRibbonListAnalysisRibbonTransitionValueInterpolatorAccess { get; } = new RibbonTransitionValueInterpolator();

		/// <summary>
		/// False until the design view has built its views and handed them to this controller (its first frame is out).
		/// Until then the units and notation setters only keep their values, which the views read as they are built.
		/// </summary>
		public bool viewsBuilt { get; set; }

		/// <summary>The ruler across the diagrams: the ruler model.</summary>
		public RulerPseudoModel horizontalRulerModel => rulerModel;

		// This program's views on the design screen: the design view builds them and hands them over here.
		public LoadPanel selectedLoadPanel;
		public readonly List<LoadPanel> additionalLoadPanels = new List<LoadPanel>();
		public ShearDiagramView shearDiagram;
		public MomentDiagramView momentDiagram, maxMomentDiagram;
		public DeflectionDiagramView deflectionDiagram;
		public ShapeSummaryView crossSectionProperties;
		public ResultsPanel sectionStresses;
		public MaterialCardView steelProperties;
		public BracingCard bracingCard;
		/// <summary>
		/// Made here rather than handed over by the design view, so the numpad code can reach it
		/// before the views are built.
		/// </summary>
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
			// These self-assignments rerun both setters, which restyle every view. Units go first
			// because their setter also makes the range controller.
			this.userUnits = this.userUnits_;
			this.notation = this.notation_;
		}

		/// <summary>The design in the view model changed: the views show it anew and it is recalculated.</summary>
		public void viewModelChanged() {
			// recalculate is throttled, so onModelUpdated fires before this design's results
			// arrive.
			this.refreshAnnotationViews();
			this.updateUndoState();
			this.recalculate(forceImmediate: false);
			this.onModelUpdated?.Invoke(this.model.design);
		}

		/// <summary>The stored cross-section of the design being edited, at the revision the design refers to (null when there is none).
		/// With copyToUI the right panel's material and cross-section cards are told to show it, and the shape editor shows its shape.</summary>
		public PersistedCrossSectionModel loadCrossSectionProperties(bool copyToUI) {
			// Without a user context or persistence service the section is null, and with copyToUI
			// the cards are still handed that null.
			var section = this.userContext_?.persistenceService?.getSection(this.beamModel?.crossSection);
			if(copyToUI) this.rightPanelMaterialAndCrossSectionReceiveProps.invoke(section);
			// The designation id goes to the cross-section view only when the reference has no id.
			if(copyToUI) this.model.crossSectionView.show(section, this.beamModel?.crossSection?.reference?.id == null ? this.beamModel?.crossSection?.reference?.designationId : null);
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
			// Nothing is stored for a null design or in read-only mode.
			if(design == null || this.readOnlyMode) return;
			if(this.numpadController != null) { // an edit on the numpad's label is one revision: each key press stores it anew
				// Example: a session starts at revision "4". The first key press stores "5" after
				// "4". The next press passes "5", but it is stored again as "5" after "4", so the
				// whole numpad edit is a single revision.
				if(this.numpadEdit.label == this.numpadController) previousRevision = this.numpadEdit.previous;
				else this.numpadEdit = (this.numpadController, previousRevision);
			}
			design.previous = previousRevision;
			// A previous revision that is null or not an integer gives revision "1".
			design.revision = ((int.TryParse(previousRevision, out var r) ? r : 0) + 1).ToString();
			// Milliseconds since the Unix epoch, in UTC.
			design.updatedOn = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			ixsavo.view.client.DesignFileStoreClient.save(((PersistedModel)design).collection, design, this.userContext);
			this.persistenceService?.ModelFileIO.invalidateFile(design.id); // the home screen's cards read the design anew
			this.onModelSaved?.Invoke(design);
			this.undoHistoryController.pushToHistory(design);
			// The view model is reloaded only after the history has taken the design.
			if(reload) this.viewModelController.load(design);
		}

		(BindableLabelController label, string previous) numpadEdit;

		/// <summary>Ends the numpad session and unpins the card that held it.</summary>
		public void dismissCardAndNumpad() {
			// Ends the session without asking the numpad view to release its document, unlike a
			// null label in triggerStartOrTransferNumpadMode.
			this.numpadController = null;
			this.numpadEdit = default;
			this.isNumpadMode = false;
			this.unwireSelectionFromNumpadCallback();
			this.jalrofenCard3.unpin();
			this.updateNumpadLayout();
		}

		/// <summary>Opens a screen the cards ask for (the window's navigation sets it).</summary>
		public Action<view_descriptor> openView = _ => { };
		/// <summary>The material card opens the material library: the numpad session ends.</summary>
		public void dismissNumpadAndOpenView(view_descriptor view) {
			this.dismissCardAndNumpad();
			this.openView(view);
		}
		/// <summary>The material card opens the flexural strength licence.</summary>
		public void _or(view_descriptor view) => this.openView(view);
		/// <summary>A card was touched for the first time: the numpad session ends.</summary>
		public void onCardFirstTouch(IPortableView view) => this.dismissCardAndNumpad();
		/// <summary>The beam's panel has the user's focus (the numpad does not).</summary>
		public bool beamPanelController_viewInFocus => !this.isNumpadMode;
		/// <summary>The equations page's absolute-coordinates switch.</summary>
		public AbsoluteCoordsSwitch absoluteCoordsSwitch => new AbsoluteCoordsSwitch(this);
		/// <summary>
		/// Made anew on each read of absoluteCoordsSwitch; it holds nothing but the controller.
		/// </summary>
		public sealed class AbsoluteCoordsSwitch {
			readonly BeamDesignViewController controller;
			public AbsoluteCoordsSwitch(BeamDesignViewController controller) { this.controller = controller; }
			/// <summary>
			/// Reads the backing field and writes through the setter.
			/// </summary>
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
			// The rectangle is offset by the view's frame origin. A frame at (10, 200) with a
			// rectangle (0, 30, 100, 20) scrolls to (10, 230, 100, 20).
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

		// What the design view does for the geometry card and the beam panel: it sets these.
		/// <summary>Opens the cross-section library (the geometry card's button).</summary>
		public Action open_cross_section_library = () => { };
		/// <summary>Starts adding a load or support (the beam panel's add button).</summary>
		public Action addClicked = () => { };

		/// <summary>The zoom at which the beam panel shows all of the beam: the beam view lays the beam out to its width, at scale 1.</summary>
		public double zoomFromContent(bool animated) => 1;

		public static class __defaults {
			/// <summary>The aspect ratio (width / height) of a modal the beam panel shows over the beam.</summary>
			public const double modal_view_target_aspect_ratio = 4 / 3.0;
		}

		// What the design screen's content views ask of the controller.
		/// <summary>Whether the design screen runs on a phone.</summary>
		public bool isMobileDevice => ViewFrame.isCurrentDeviceMobile;

		/// <summary>After each calculation: the section's stress envelopes, the strengths and the checks (the shape card shows them).</summary>
		/// <summary>Where the position ruler lies: over the diagram cards, in the coordinates of the view laid over them (null: over the moment card).</summary>
		public jalrofen.drawing.rectangle? diagramsRulerFrame;

		public Action<(max_internal_stress_vertical_plots?, limit_plot_vectors?, (deflection_checks, stress_checks)?)?> onSectionStressesChanged;

		// What the home screen asks of the design screen: open a stored design, or start a blank one.
		/// <summary>Opens the stored design with the id for editing; with updateModelProperties the view model and the
		/// controllers' settings are loaded from it. A design not in the store throws FileNotFoundException.</summary>
		public void openModel(string id, bool updateModelProperties) {
			// The store is read before read-only mode is cleared, so a missing design throws with
			// the mode unchanged.
			var maybeModel = this.persistenceService.ModelFileIO.get(id);
			if(!maybeModel.hasOption) throw new FileNotFoundException("No stored design " + id, id);
			// Clearing read-only mode also ends any numpad session, through resetMode.
			this.readOnlyMode = false;
			if(updateModelProperties) this.viewModelController.load(maybeModel.option);
			else this.model.design = maybeModel.option;
		}

		/// <summary>Starts a blank design for editing.</summary>
		public void CreateNewModel() {
			this.readOnlyMode = false;
			this.viewModelController.load(new BeamAnalysisFile());
		}

		/// <summary>The theme the design screen is drawn in (the screens it opens, the material library, take it).</summary>
		public theme colorScheme => jalrofen.view.controls.Singleton.inst.ixsavoTheme;

		// The load editor's (LoadEditView) way to the design: it changes a load of the design in place, then asks for it.
		(BeamAnalysisFile design, string state) synchronized_;

		/// <summary>When the design differs from what was last synchronized (a design is first seen as loaded), it
		/// becomes the next revision, as an edit of the undo history, and is recalculated.</summary>
		public void scheduleSynchronization() {
			// A design object not seen before counts as synchronized as it stands, so the first
			// call for a newly loaded design pushes nothing.
			var design = this.designViewModel.file;
			if(design == null) return;
			var state = PersistenceLayer.Serialize(design);
			if(!ReferenceEquals(this.synchronized_.design, design)) this.synchronized_ = (design, state);
			// The same serialized text means nothing changed since the last push.
			if(this.synchronized_.state == state) return;
			// The edit goes to the history as a new BeamAnalysisFile made from the design, after
			// the design's revision. The synchronized pair then follows that new object.
			var edited = new BeamAnalysisFile(design);
			this.history.pushEdit(design.revision, edited);
			this.synchronized_ = (edited, PersistenceLayer.Serialize(edited));
		}

		// What a screen opened on the controller (the results screen) observes and tells it.
		/// <summary>Told the design the controller stored as its next revision; a design deleted through it; the design its view model now holds.</summary>
		public Action<BeamAnalysisModel> onModelSaved, onModelDeleted, onModelUpdated;

		/// <summary>The working section dimensions (where the section templates start) changed: the section cards show the section anew.</summary>
		public void onSectionPreferencesChanged(section_preferences preferences) => this.invalidateScrollViewGeometryCardsCallback(null);

		// The design content's other diagram cards (the content hands them over with the shear, moment and deflection ones).
		public SlopeDiagramView slopeDiagram;
		public ShearStressDiagramView shearStressDiagram;
		public TopBendingStressDiagramView topBendingStressDiagram;
		public BottomBendingStressDiagramView bottomBendingStressDiagram;

		/// <summary>The position ruler over the diagram cards (its model the screen's <see cref="rulerModel"/>): dragging it reads
		/// the results at its place (the calculation's horizontalRulerX) and picks the equations' range there.</summary>
		public DiagramsInteractionController diagramsInteractionController => field ??= createDiagramsInteractionController(this.diagramsView);
		public readonly DiagramsView diagramsView = new DiagramsView();

		DiagramsInteractionController createDiagramsInteractionController(DiagramsView view) {
			var c = new DiagramsInteractionController { designViewController = this, view = view, invalidateHook = () => { }, rulerController = new RulerController { rulerView = view.rulerView } };
			view.rulerView.leftPositionLabelController = new RulerEditLabelController { parentController = c };
			view.rulerView.rightPositionLabelController = new RulerEditLabelController { parentController = c, isRightSideLabel = true };
			c.rulerController.diagramsInteractionController = c;
			view.plotsView.rulerPen = new Pen(this.colorScheme.plotLineColor, 2);
			c.rulerModel = this.rulerModel;
			// A ruler drag writes its position to the calculation. The calculation reads it at
			// once, unless a full calculation is waiting and will read it then.
			c.calculateRulerValues = () => {
				this.calculationController.horizontalRulerX = this.rulerModel.position.value;
				this.calculationController.onHorizontalRulerDirty();
			};
			c.onUpdateEquationRange = () => this.equationsSelectedRangeController?.updateCurrentPageAndRangesFromRulerPosition();
			return c;
		}

		/// <summary>The ruler spans the beam over the diagram cards' width (the moment card's).</summary>
		public void layoutRuler(value_with_units beamLength) {
			if((this.diagramsRulerFrame ?? this.momentDiagram?.frame) is rectangle frame) this.diagramsView._layout(frame); // none yet: the screen's layout places it
			this.diagramsInteractionController.setRange(0, this.userUnits == null ? beamLength : new value_with_units(beamLength.value, beamLength.units, this.userUnits.unitFor(MeasurementType.Length))); // read in the user's length unit
			this.diagramsInteractionController.translateScreenToWorldHorizontal(this.rulerModel);
		}

		/// <summary>Stores the title typed on the annotations card as a revision.</summary>
		public void updateTitle(string value) => this.editController.handleTitleChanged(value);

		/// <summary>Stores the description typed on the annotations card as a revision (its line breaks as typed: the placement is optional).</summary>
		public void updateDescription(string value, newline_placement placement) => this.editController.handleDescriptionChanged(value);
	}
}
