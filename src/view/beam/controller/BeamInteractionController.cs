using beamer.model.drivers.beamer;
using beamer.model.render;
using jalrofen.app;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.system;
using jalrofen.vectors;
using jalrofen.view;
using ixsavo.controllers;
using ixsavo.model;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.design.loads.support;
using ixsavo.model.solver;
using ixsavo.view.beam.buttons;
using ixsavo.view.beam.controller;
using ixsavo.view.beam.glyphs;
using ixsavo.view.beam.loads;

using System;
using System.Linq;
using truss.view.labels;

namespace ixsavo.view.beam.controller
{
    class BeamInteractionController : SelectableController, FocusableView
    {
        public BeamViewModelController beamViewModelController;
        public FallingLoadMasterController fallingLoadController = new FallingLoadMasterController();

        BeamView beamView;
        public BeamView view { get => this.beamView; set => this.beamView = value; }

        public ModelInitUtils modelInitUtils = new ModelInitUtils();

        public Action triggerFullComputation;
        public Action modelChanged;
        public Action modelChanging;
        public Action selectionChanged;
        public Action syncNumpadWithTouchUpdate;
        public Func<user_context> getUserContext;

        bool enableAddLoadButton = false;

        bool addLoadModeInitialized = false;
        bool addLoadModeActive = false;
        public bool addLoadMode { get => this.addLoadModeActive; private set => this.addLoadModeActive = value; }
        bool changeLoadTypeModeActive;
        public bool changeLoadTypeMode => changeLoadTypeModeActive;
        bool readOnlyMode = false;

        public bool interactiveReadOnlyMode
        {
            set
            {
                if (readOnlyMode != value)
                {
                    this.Selection = null;
                }

                readOnlyMode = value;
            }
        }

        BindableLabelController selectedMarkerController;
        public BindableLabelController selectedMarker { get => this.selectedMarkerController; private set => this.selectedMarkerController = value; }
        public SelectableController.Direction direction { get; set; }
        ITouchableController selection;
        public ITouchableController Selection { get => this.selection; private set => this.selection = value; }
        ISelectableController preselection;
        public ISelectableController Preselection { get => this.preselection; private set => this.preselection = value; }

        public value_with_units? minimumBeamLength;
        public ButtonController lastButtonPressed;

        Action frontLayerInvalidator;
        Action backLayerInvalidator;

        public Action updateSuperViewState = () => { };
        public Action triggerHapticResponse = () => { };
        public Action<rectangle> triggerStartOrUpdateNumpadMode = frame => { };
        public Action hideNumpadAndClearExternalInteractions = () => { };
        public Action<value_with_units> writeBeamLength;

        bool dragging = false;
        bool hasDragged = false;

        internal readonly FlagDebouncer rearViewDirty = new FlagDebouncer();
        internal readonly FlagDebouncer frontViewDirty = new FlagDebouncer();
        public bool wasSelectionDrawnOnRearView;
        public bool wasSelectionDrawnOnFrontView;

        AbstractLoadOrSupportInteractionController nonFinalizedLoad;

        public IThingOnABeam thingOnABeamModel => this.fallingLoadController.Model;
        public AbstractLoadOrSupportInteractionController selectionAsLoadController => this.view.Selection as AbstractLoadOrSupportInteractionController;
        public IBeamSetupModel designModel => this.view.designModel;

        public Action invalidateFrontLayer
        {
            get => this.frontLayerInvalidator;
            set
            {
                this.frontLayerInvalidator = value;
                this.frontViewDirty.onFlipState = value;
                this.frontViewDirty.valueChanged();
            }
        }

        public Action invalidateBackLayer
        {
            get => this.backLayerInvalidator;
            set
            {
                this.backLayerInvalidator = value;
                this.rearViewDirty.onFlipState = value;
                this.rearViewDirty.valueChanged();
            }
        }

        public bool isDragging { get => this.dragging; private set => this.dragging = value; }

        public bool displayLeftRightButtons { set => this.view.displayLeftRightButtons = value; }

        public bool displayAddLoadButton => this.enableAddLoadButton || this.addLoadMode;

        public void TouchStart(touch_args args)
        {
            if (this.changeLoadTypeMode && this.clickChangeTypeButton(args)) return;
            this.touchStarted();
            if (this.addLoadMode)
            {
                this.addLoadMode = false;
                if (this.selection != null)
                {
                    this.selection.endDraggingState();
                }
            }
            else if (this.changeLoadTypeMode)
            {
                this.changeLoadTypeModeActive = false;
                if (this.selection != null)
                {
                    this.selection.endDraggingState();
                }
            }

            this.selectTouched(args);
            if (this.Selection is LoadButton btn)
            {
                this.addLoadMode = !this.enableAddLoadButton;
                var load = btn.beginLoadDragging(args.location, args.velocity);
                if (this.addLoadMode)
                {
                    this.selection = load;
                }
                else
                {
                    this.triggerClearInteractionConditionally(null);
                    this.selection = load; // the drag moves the one it added
                }
            }
            else if (this.Selection is AbstractLoadOrSupportInteractionController loadController)
            {
                loadController.beginDraggingState(args.location, args.velocity);
                this.Preselection = loadController;
                this.isDragging = true;
                this.triggerFullComputation?.Invoke();
            }

            this.selectionChanged?.Invoke();
        }

       


        public void TouchMove(touch_args args)
        {
            if (this.selection != null && !this.readOnlyMode)
            {
                var location = args.location;
                var velocity = args.velocity;

                if (this.selection is LoadButton button)
                {
                    button.beginLoadDragging(location, velocity);
                }
                else if (this.selection is IThingOnABeamInteractionController loadController)
                {
                    if (loadController.UpdateDrag(location, velocity))
                    {
                        this.hasDragged = true;
                    }

                    this.fallingLoadController.step(this, true);
                    this.fallingLoadController.apply();

                    if (loadController is AbstractLoadOrSupportInteractionController load)
                    {
                        load.PhysicsController.setConditionallySelectedBarsBasedOnPhysics(load.loadView, this);
                    }

                    this.isDragging = true;
#if DEBUG
                    using (Perf.Measure("beam drag calculations"))
                    {
#endif
                    this.triggerFullComputation?.Invoke();
#if DEBUG
                }
#endif
                    this.modelChanging?.Invoke();
                }


            }
        }

        public void TouchEnd(touch_args args)
        {
            this.Preselection = null;

            if (this.changeLoadTypeMode)
            {
            }
            else if (this.addLoadMode)
            {

            }
            else
            {
                this.selection?.endDraggingState();
                this.isDragging = false;
                this.touchEnded(args);
                this.hasDragged = false;
                this.modelChanged?.Invoke();
            }

            this.selectionChanged.Invoke();
        }


        public void TouchCancel()
        {
            this.selection?.endDraggingState();
            this.isDragging = false;
            this.hasDragged = false;
            this.lastButtonPressed = null;
        }

        public void deleteSelection()
        {
            if (this.readOnlyMode || this.selectionAsLoadController == null)
                return;
            this.deleteLoad(this.selectionAsLoadController.Model.id);
            this.changeLoadTypeModeActive = false; // its change-type buttons go with it
            this.modelChanged?.Invoke();
        }

        public void deleteLoad(string id)
        {
            var load = this.view.controller.getLoadControllerByUniqueId(id);
            this.removeLoadFromViewAndModel(load);
        }

        void removeLoadFromViewAndModel(AbstractLoadOrSupportInteractionController load)
        {
            load.PhysicsController.waivePhysics = true;
            this.view.removeLoadFromView(load);
            BeamViewModelController.removeThing(designModel, load.Model);
            this.view.Selection = null;
            this.fallingLoadController.apply();
            this.triggerFullComputation();
        }

        public void copyLoad(IThingOnABeam src)
        {
            if (src != null)
            {
                var l = modelInitUtils.initFreshModel(src.copy());
                beamViewModelController.addLoadToViewAndModel(designModel, l);
                triggerFullComputation();
            }
            
        }

        public void triggerClearInteractionConditionally(FocusableView excludedView)
        {
            if (excludedView == this)
            {
                return;
            }

            for (int n = this.view.loadViewList.Count - 1; n >= 0; n--)
            {
                var loadView = this.view.loadViewList[n];
                var controller = loadView.controller;
                var button = (ITouchableController)controller as ButtonController;
                if (button == lastButtonPressed)
                {
                    continue;
                }
                else if (this.Selection == controller)
                {
                    continue;
                }
                this.selection = null;
            }

            this.addLoadMode = false;
            this.isDragging = false;
            this.lastButtonPressed = null;
            this.addLoadModeInitialized = false;

            this.view.addLoadMode = false;
            this.view.Selection = null;
            this.view.invalidate();
        }

        public void selectPreviousModel()
        {
            var models = this.fallingLoadController.physicsModels.containers.FindAll(a => !a.controller.waivePhysics);

            if (this.Selection is AbstractLoadOrSupportInteractionController loadController)
            {
                int next = models.IndexOf(loadController.PhysicsController);
                next--;
                if (next < 0)
                {
                    triggerClearInteractionConditionally(null);
                    return;
                }
                var load = models[next].controller;
                selectLoad(load, true);
            }
            else if (models.Count > 0)
            {
                selectLoad(models[models.Count - 1].controller, true);
            }

            
        }

        public void selectNextModel()
        {
            var models = this.fallingLoadController.physicsModels.containers.FindAll(a => !a.controller.waivePhysics);
            int next;

            if (this.Selection is AbstractLoadOrSupportInteractionController loadController)
            {
                next = models.IndexOf(loadController.PhysicsController);
                next++;
            }
            else
            {
                next = 0;
            }

            if (models.Count <= next)
            {
                triggerClearInteractionConditionally(null);
            }
            else
            {
                var load = models[next].controller;
                selectLoad(load, true);
            }
        }

        void selectLoad(AbstractLoadOrSupportInteractionController load, bool triggerEvents)
        {
            this.selectionChanged?.Invoke();
            this.Selection = this.view.Selection = load;
            load.beginDraggingState(new point(1001, 1001), default);
            this.view.addLoadMode = false;
            this.isDragging = true;

            if (triggerEvents)
            {
                this.triggerFullComputation?.Invoke();
            }

            bool passedBeam = false;
            foreach (var loadView in this.view.loadViewList)
            {
                if (loadView.controller == load)
                {
                    passedBeam = true;
                }
                else if (!this.view.IsAli && !passedBeam && loadView.glyph is ForceGlyph && view.shouldLabelBeAvoided(loadView.glyph as ForceGlyph))
                {
                    view.addLoadMode = true;
                    this.addLoadMode = true;
                    this.isDragging = true;
                    this.view.Selection = loadView.controller;
                    this.view.Selection.beginDraggingState(new point(1001, 1001), default);
                }
            }

            view.Selection?.onLabelValueChange();
            this.invalidateFrontLayer?.Invoke();
            this.invalidateBackLayer?.Invoke();
            this.view.invalidate();
        }

        public void startSelectedLoadMode(string id, bool triggerEvents)
        {
            triggerClearInteractionConditionally(this);

            var load = this.view.controller.getLoadControllerByUniqueId(id);
            selectLoad(load, triggerEvents);
        }

        void autoInvalidateSpriteLayers(Action callback)
        {
            this.view.invalidate();

            callback();
            this.triggerStartOrUpdateNumpadMode?.Invoke(this.view.controller.beamFrame);
        }


        public void draw(IGraphics g, rectangle frame)
        {
            this.view.draw(g, frame);
        }


        public void invalidate()
        {
            var physicsViews = this.view.loadViewList.FindAll(a => a.BindableController != null && !a.BindableController.PhysicsController.waivePhysics);
            if (physicsViews.Count > 0)
            {
                var globalX2 = physicsViews.Max(a => a.touchRectangle.get_x2());
                if ((this.beamView.displayLeftRightButtons && Math.Abs(globalX2 - beamView.view_width) < 3) || globalX2 > beamView.view_width)
                {
                    this.beamView.displayLeftRightButtons = false;
                }
                else if (Math.Abs(globalX2 - (beamView.view_width - 48)) < 8)
                {

                }
                else if (globalX2 < beamView.view_width - 48)
                {
                    this.beamView.displayLeftRightButtons = true;
                }
            }

            var fc = this.frontViewDirty;
            this.invalidateFrontLayer.Invoke();
            if (fc.haveFlippedState())
            {
                fc.flipState();
            }

            var rd = this.rearViewDirty;
            this.invalidateBackLayer.Invoke();
            if (rd.haveFlippedState())
            {
                rd.flipState();
            }

            this.view.invalidate();
        }

        public void invokeInvalidates()
        {
            this.view.loadViewList.ForEach(a => { a.invalidateFrontLayer(); a.invalidateBackLayer(); });
        }

        /// <summary>
        /// Sets the model to be used in this view, and then initializes the view state based on the model.
        /// </summary>
        public void setViewModelAndFlushState(BeamAnalysisModel model)
        {

            this.view.controller = this;

            this.fallingLoadController.designModel = model;
            model.feed_input_into(this.view, this);
            this.resyncViewWithModel();

            this.invalidateBackLayer.Invoke();
            this.invalidateFrontLayer.Invoke();
        }

        public void resyncViewWithModel()
        {
            this.invalidateBackLayer.Invoke();
            this.invalidateFrontLayer.Invoke();
        }

        public void transferCalculationResultsToDataModelAndView(solver_input? input, reactions_solution? reactions, beam_analysis_output? analysis, (rasterized_path[], (point, point)[])? maybeRasterizedCrossSection, value_with_units? minimumBeamLength)
        {
            var view = this.view;
            view.design_model.compress_bar_safety_factor = new value_with_units((float)OtherProductResults.none.compressive_safety_factor, MeasurementType.Dimensionless);
            view.design_model.tension_bar_safety_factor = new value_with_units((float)OtherProductResults.none.tensile_safety_factor, MeasurementType.Dimensionless);
            view.design_model.beam_configuration_is_valid = reactions?.solutionFound == true;
            view.design_model.maximum_shear_stress_in_beam = OtherProductResults.none.maximum_shear_stress_in_beam;
            view.design_model.airc_warning_message = OtherProductResults.none.warning_text;

            view.design_model.minimum_beam_length = minimumBeamLength;

            BeamViewResultsController.applyResultsToViewModelAndView(view, input, reactions, analysis, maybeRasterizedCrossSection);

            if (reactions?.solutionFound == true)
            {
                view.design_model.whyIsottonReadOnly = Enumerable.Empty<ValueTuple<string, string>>();
            }
            else
            {
                view.design_model.whyIsottonReadOnly = OtherProductResults.none.why_is_ottonE0[OtherProductResults.none.why_is_atn2pi];
            }
        }

        public void triggerComputation()
        {
            this.triggerFullComputation?.Invoke();
        }





        #region Navigation

        public void onAddButtonClick()
        {
            var shouldSelectButton = this.enableAddLoadButton;
            this.triggerClearInteractionConditionally(null);
            this.enableAddLoadButton = !shouldSelectButton;
        }

        public void changeSelectionConstraintType(string constraintType)
        {
            var selectedLoad = this.selectionAsLoadController;
            this.changeLoadTypeModeActive = false;
            this.triggerClearInteractionConditionally(null);
            var oldConstraint = selectedLoad.Model.constraint;

            var selectedConstraint = ThingsOnABeam.paletteFor(constraintType);
            selectedConstraint.fillWith(oldConstraint);
            selectedLoad.Model.constraint = selectedConstraint;
            selectedLoad.loadView.update_for_model(selectedConstraint, selectedLoad.beamLength);

            this.modelChanged?.Invoke();
            this.syncNumpadWithTouchUpdate?.Invoke();
        }

        public void setEnableAddLoadButton(bool value)
        {
            enableAddLoadButton = value;
        }

        // Selects what the touch is on: a palette button, else the load or support whose touched region's centre is nearest it.
        void selectTouched(touch_args args)
        {
            var buttons = this.displayAddLoadButton && this.view.addLoadButtons != null ? this.view.addLoadButtons.Buttons.Cast<ITouchableController>() : Enumerable.Empty<ITouchableController>();
            var touchables = buttons.Concat(this.view.loadViewList.Select(v => (ITouchableController)v.controller));
            double distance(ITouchableController t) => t.getPrimaryHitRegions().Where(r => r.contains(args.location.x, args.location.y)).Select(r => (r.Center - args.location).Magnitude).DefaultIfEmpty(double.MaxValue).Min();
            this.Selection = touchables.Where(t => distance(t) < double.MaxValue).OrderBy(distance).FirstOrDefault();
            this.view.Selection = this.Selection;
        }

        public AbstractLoadOrSupportInteractionController getLoadControllerByUniqueId(string id) => this.view.loadViewList.Select(v => v.controller).FirstOrDefault(c => c.Model.id == id);

        // The beam view's place, where the numpad opens beside.
        public rectangle beamFrame => new rectangle(this.view.bounds[0], this.view.bounds[1], this.view.bounds[2], this.view.bounds[3]);

        // Whether the metric values are shown on the right: the palette buttons are then smaller.
        public bool display_option_metric_on_right;

        #endregion

        #region What the design screen reads and sets (BeamDesignViewController)

        LightweightUserUnitsFacade userUnits_;
        public LightweightUserUnitsFacade userUnits
        {
            get => this.userUnits_;
            set
            {
                this.userUnits_ = value;
                if (this.view != null)
                    this.view.userUnits = value;
            }
        }

        // The label being edited, if any.
        public BindableLabelController maybeSelectedController => this.selectedMarker;

        public BeamViewModelController overViewModel => this.beamViewModelController;

        // Closes the numpad of a dragged load once the drag is committed.
        public void dismissControlPointDialog() => this.hideNumpadAndClearExternalInteractions?.Invoke();

        /// <summary>The label as the beam's views stand now: when a stored revision made them anew (another label's session ended),
        /// the label of the same kind on its thing's new view (that view selected in place of the old one); else the label itself.</summary>
        public BindableLabelController labelAfterRebuild(BindableLabelController label)
        {
            var old = (label as IBeamObjectLabelController)?.viewModelController as AbstractLoadOrSupportInteractionController;
            var now = old?.loadView == null || this.view.loadViewList.Contains(old.loadView) ? null : this.getLoadControllerByUniqueId(old.Model.id);
            if (now == null)
                return label;
            var same = label == old.loadView.magnitudeMarker ? now.loadView.magnitudeMarker : label == old.loadView.momentMarker ? now.loadView.momentMarker
                : label == old.loadView.springMarker ? now.loadView.springMarker : label == old.loadView.leftPositionLabelController ? now.loadView.leftPositionLabelController : label;
            if (this.view.selection?.Model.id == now.Model.id)
                this.Selection = this.view.Selection = now;
            if (this.selectedMarker == label)
                this.selectedMarker = same;
            return same;
        }

        // Takes the selection's position label, showing where the selection stands, as the label being edited.
        public void handleSelectionChanged()
        {
            this.selectedMarker = this.touchedLabel ?? this.view?.selection?.loadView?.leftPositionLabelController;
            if (this.selectedMarker != null)
                this.selectedMarker.MarkerValue = this.selectedMarker.readFromModel();
            this.invalidateFrontLayer?.Invoke();
        }


        #endregion

        // What was selected when the touch began (by id: an edit reloads the views), and the label the touch chose for the numpad (null: the selection's position).
        string touchStartSelection;
        BindableLabelController touchedLabel;

        void touchStarted()
        {
            this.touchStartSelection = this.view.selection?.Model.id;
            this.touchedLabel = null;
        }

        // A touch that stays on the selected thing turns to its other value: a support shows the change-type buttons,
        // a load's magnitude goes to the numpad. A touch on the beam's length label, or on a spring's stiffness, puts it in the numpad.
        void touchEnded(touch_args args)
        {
            if (this.hasDragged)
                this.dismissControlPointDialog(); // the numpad's session on the dragged thing's old place ends unwritten
            var spring = this.view.loadViewList.Select(v => v.springMarker).FirstOrDefault(l => l?.Label.maybeHitRegion?.contains(args.location.x, args.location.y) == true);
            var again = spring == null && !this.hasDragged && this.touchStartSelection != null && this.touchStartSelection == this.view.selection?.Model.id ? this.view.selection : null;
            this.changeLoadTypeModeActive = again?.Model is ConstraintModel;
            this.touchedLabel = spring ?? (again != null ? (this.changeLoadTypeModeActive ? null : again.loadView.magnitudeMarker) : this.view.Selection == null ? this.view.beamLengthLabelAt(args.location) : null);
        }

        // In change-type mode, a touch on a change-type button gives the selected support that button's type.
        bool clickChangeTypeButton(touch_args args)
        {
            var button = this.view.changeConstraintTypeButtons.Buttons.FirstOrDefault(b => b.getPrimaryHitRegions().Any(r => r.contains(args.location.x, args.location.y)));
            button?.onClick?.Invoke();
            return button != null;
        }
    }
}
