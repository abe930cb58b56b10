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
namespace ixsavo.view.design.controller {
    partial class BeamDesignViewController:GlobalNumpadController {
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
            this.propagateRangeToResultsPanel = new ThrottledAction<PlotsBottomRulerViewModel>(diagramThrottleDelay) { callback = _ => this._propagateRangeToResultsPanel() };
            this.onDocumentReloaded = new ThrottledAction<object>(diagramThrottleDelay);
            this.rightPanelMaterialAndCrossSectionReceiveProps = new ThrottledAction<object>(diagramThrottleDelay);
            this.onDatabaseListsNeedRefresh = new ThrottledAction<object>(diagramThrottleDelay);
            this.propagateToLoadsPanel = new ThrottledAction<object>(diagramThrottleDelay);
            this.propagateVerticalDiagramRulerToResultsPanel = new ThrottledAction<vertical_pointer_results?>(diagramThrottleDelay);
        }
        /// <summary>Raised after each full calculation of the design (see <see cref="CalculationController"/>).</summary>
        public event Action<SHBeamCalculationResult> BeamCalculated {
            add => this.calculationController.BeamCalculated += value;
            remove => this.calculationController.BeamCalculated -= value;
        }
        public CalculationController calculationController;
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
		public readonly ReaderWriterMutex modelReadWrite;

		public BeamInteractionController beamInteractionController;

		public EquationsSelectedRangeController equationsSelectedRangeController;
		

		public RulerPseudoModel rulerModel, verticalRulerModel;

		public Action<FocusableView> requestViewsToClearInteraction = a => { };
		public Action<rectangle> scrollFrameIntoView = a => { };
		public Action updateNumpadLayout = () => { };
		public Action invalidateScrollViewAndMessageViewCallback = () => { };
		public Action<APortableView> invalidateScrollViewGeometryCardsCallback = sender => { };



		user_context? userContext_;
		public user_context userContext { [MethodImpl(MethodImplOptions.NoInlining)] get => userContext_ ?? default; [MethodImpl(MethodImplOptions.NoInlining)] set {
    	this.userContext_=value;
    }}
		bool readOnlyMode_;
		public bool readOnlyMode { [MethodImpl(MethodImplOptions.NoInlining)] get => readOnlyMode_; [MethodImpl(MethodImplOptions.NoInlining)] set {
    	this.readOnlyMode_=value;this.beamInteractionController.interactiveReadOnlyMode=value;this.resetMode();
    }}
		bool usingAbsoluteCoords_;
		public bool usingAbsoluteCoords { get => usingAbsoluteCoords_; [MethodImpl(MethodImplOptions.NoInlining)] set {
    	this.usingAbsoluteCoords_=value;
    }}




		public ThrottledAction<BeamAnalysisModel> propagateToMaterialCard;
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
    	this.equationsSelectedRangeController = equationsSelectedRangeController??new EquationsSelectedRangeController { 
			appController = this
		};
		if(!isNextFrame) return;
		this.selectedLoadPanel?.setUserUnits(value);
		foreach(var r in this.additionalLoadPanels)
			r.setUserUnits(value);
		this.beamInteractionController.userUnits=value;
		this.shearDiagram.style(this.userUnits, this.notation);
		this.momentDiagram.style(this.userUnits, this.notation);
		this.maxMomentDiagram?.style(this.userUnits, this.notation);
		this.deflectionDiagram.style(this.userUnits, this.notation);
		this.beamSizingPanel.style(this.userUnits, this.notation);
		this.beamPropertiesPanel.style(this.userUnits, this.notation);
		this.latLTB?.style(this.userUnits, this.notation);
		this.crossSectionProperties?.style(this.userUnits, this.notation);
		this.sectionStresses.style(this.userUnits, this.notation);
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
		if(!isNextFrame) return;
		this.notation_=value;
		if(this.selectedLoadPanel!=null) this.selectedLoadPanel.notation=value;
		foreach(var r in this.additionalLoadPanels)
			r.notation=value;
		this.shearDiagram.style(this.userUnits, this.notation);
		this.momentDiagram.style(this.userUnits, this.notation);
		this.maxMomentDiagram?.style(this.userUnits, this.notation);
		this.deflectionDiagram.style(this.userUnits, this.notation);

		this.beamSizingPanel.style(this.userUnits,this.notation);
		this.beamPropertiesPanel.style(this.userUnits, this.notation);
		this.latLTB?.style(this.userUnits,this.notation);
		this.crossSectionProperties?.style(this.userUnits,this.notation);
		this.sectionStresses.style(this.userUnits, this.notation);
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


		public Action throttledPropagateVisibleEquationPageIndex {set => equationsSelectedRangeController.propagateVisibleEquationPageIndex = value; }
		public Action syncNumpadWithTouchUpdate {set => equationsSelectedRangeController.syncNumpadWithTouchUpdate = value; }

        public bool isNumpadMode {
            get; private set;
        }

		public bool displayResultsModules => this.displayingResultsPanel && isHorizontalPhoneWithRightEdgeNumpad;

		public static bool isHorizontalPhoneWithRightEdgeNumpad {
			get { return UI.userInterfaceIdiomIsPhone && UI.portraitLayoutScore < UI.landscapeLayoutScore; }
		}
		public bool displayShapeEditor { 
			get => this.designObjectsRightPanelController.areShapeVisible;
		}
		public bool displayingToolPanel {set {
				this.displayingToolPanel_ = value;
				if(value) {
					this.jalrofenCard3.pin();
					this.setRightPanelVisible(true);
				}else
					this.jalrofenCard3.unpin();
				this.toolIconHighlightView.isHighlighted = value;
			} }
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
			if(!this.readOnlyMode && !this.beamInteractionController.isDragging) {
				this.beamInteractionController.handleSelectionChanged();
				if(this.userContext_!=null) this.triggerStartOrTransferNumpadMode(null, null, this.beamInteractionController.maybeSelectedController, null);
			}
		}
		public void beamViewModelChanging() {
			this.calculationController.recalculate(forceImmediate: false);
		}
		public void recalculate(bool forceImmediate) {
			this.calculationController.recalculate(forceImmediate);
		}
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
				if(controller != this.numpadController) {
					if (this.numpadController != null) {
						if (!this.numpadView.transferDocumentFrom(excludedView)) {
							return; //returns false to rescind control from numpad view, e.g. if tablet, or if something with empty string
						}
					}
					if (this.numpadController == null) {
						numpadView.TryParseValue(
							controller.displayValue,
                            out string value,
                            out var units
                        );
						Task.Run(() => numpadView.StartAsync(viewWithinScrollview,
							value,
							units!=null ? userUnits.labelFor(units): controller.displayUnits,
							controller.placeholder,
							controller.defaultValue,
							backspaceUndoable: 25,
                            hasMatchingUnits: true,
                            new PlacAttrs(showingOnly: controller.prefix, prefixMaxWidthPx: controller.prefixMaxWidthPx, nowrapMaxWidthPx: controller.uncutMaxWidthPx),
                            new PlacAttrs(showingOnly: controller.suffix, prefixMaxWidthPx: controller.suffixMaxWidthPx, nowrapMaxWidthPx: controller.uncutMaxWidthPx),
                            rectWithinView
						));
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
						this.wireUpSelectedView(view: viewWithinScrollview, controller: controller);
					}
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
				if(viewWithinScrollview!=null || rectWithinView != null) this.scrollToView(viewWithinScrollview: viewWithinScrollview, rectWithinView);
			} else {
				if (!numpadView.transferDocumentFrom(excludedView)) return;
				this.numpadController=null;
				this.beamInteractionController.overViewModel.selectedRange = default;
				this.isNumpadMode=false;
				this.dismissCardAndNumpad();
            }
		}}
        public Action<BindableLabelController, LightweightUserUnitsFacade> wireUpSelectionToNumpadCallback; 
        public Action unwireSelectionFromNumpadCallback = () => { };
		

		public void _propagateRangeToResultsPanel() {
			var r = model.propagatedPlantRight ?? new PlantRightPanel(userUnits);
			if(equationsSelectedRangeController.interpolatedLeft!=this.saveFileLoadController.maybeCurrentRemoteVersion?.rangeFrom)
				this.modelReadWrite.performWriteSynchronouslyIfLocked(() => this.saveFileLoadController.offerNewRemoteVersionWithTitle(null, userUnits, force: true));
			r.snippingRangeStart = equationsSelectedRangeController.interpolatedLeft;
			r.snippingRangeEnd = equationsSelectedRangeController.interpolatedRight;
			r.shearDiagramLabelSetting = shearDiagramLabelSetting;
			r.momentDiagramLabelSetting = momentDiagramLabelSetting;
			r.deflectionDiagramLabelSetting = deflectionDiagramLabelSetting;
			//if the equations panel has not been scrolled to the selection, then the interpolated range may be incomplete.
			this.plantRightPanelController.reloadModel(r, userUnits, limits_model: null);
			
			this.resultsBroadcastController.sendRangeChangesImmediate(r);
		}

		/// <summary>The transition between the plots ribbon and the analysis ribbon (the section editor turns its shape through it), and what steps its value.</summary>
		public RibbonTransitionController PlotsRibbonListAnalysisRibbonTransitionController { get; } = new RibbonTransitionController();
		public RibbonTransitionValueInterpolator PlotsRibbonListAnalysisRibbonTransitionValueInterpolatorAccess { get; } = new RibbonTransitionValueInterpolator();
	}
}
