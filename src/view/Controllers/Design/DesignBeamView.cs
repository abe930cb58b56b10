/*
 * Hosts the beam editor. A BeamInteractionController owns the beam view and takes this view's
 * touches and keys. It reports redraws, model changes and selection changes back through delegates
 * to the BeamDesignViewController. The design controller must be set before wireEvents, since
 * wiring reads it. onUpdateViewModel then loads the design into the interaction controller and
 * lays out. A round add button in the top-right corner goes through the design controller's
 * addClicked delegate.
 */
namespace ixsavo.view.design.editor
{
    using jalrofen.config;
    using jalrofen.core.config;
    using jalrofen.drawing;
    using jalrofen.manifolddimensions.views;
    using jalrofen.physicalunits.views;
    using jalrofen.strings;
    using jalrofen.style.internal_state.views;
    using jalrofen.units.objects.views;
    using jalrofen.vectors;
    using jalrofen.view;
    using heroicons.views;
    using ixsavo.model.design;
    using ixsavo.view.beam.controller;
    using ixsavo.view.design.controller;
    using ixsavo.view.design.structureview;
    using static jalrofen.core.config.theme;
    using static ixsavo.view.design.controller.BeamDesignViewController;

    /// <summary>
    /// This view covers 3D manipulation of the beam. 
    /// </summary>
    class DesignBeamView : APortableView
    {
        /// <summary>
        /// closeFrontLayer destroys this view and does nothing while it is null.
        /// </summary>
        APortableView _maybeFrontLayerView;

        RoundButtonUIViewEx addButton;

        BeamDesignViewController _designViewController;

        bool _displayingRightPanel;

        /// <summary>
        /// One interaction controller lives as long as this view, and the designViewController
        /// setter hands this same instance to the design controller.
        /// </summary>
        public BeamInteractionController controller { get; } = new BeamInteractionController();

        public APortableView maybeFrontLayerView { set { _maybeFrontLayerView = value; } }

        /// <summary>
        /// Setting the design controller also gives it this view's interaction controller, so both
        /// share one instance. This must happen before wireEvents, which reads the design
        /// controller without a null check.
        /// </summary>
        public BeamDesignViewController designViewController { set { _designViewController = value; value.beamInteractionController = controller; } }

        public bool displayingRightPanel { set { _displayingRightPanel = value; } }

        public override void create()
        {
            // The beam view must exist before the button filtering and the view-model controller
            // below, since both read it.
            controller.view = new ixsavo.view.beam.BeamView();
            // A support changes only to a support's type: the loads' buttons are not offered.
            controller.view.changeConstraintTypeButtons.Buttons.RemoveAll(b => b is ixsavo.view.beam.buttons.ForceButton || b is ixsavo.view.beam.buttons.DistributedForceButton || b is ixsavo.view.beam.buttons.MomentButton);
            controller.beamViewModelController = new BeamViewModelController { view = controller.view };
            controller.display_option_metric_on_right = true; // the results stand on the right: the buttons' smaller size, at which the palette's eight fit the card
            addButton = new RoundButtonUIViewEx { Text = "+" };
            base.create();
            controller.view.rootView.nativeInit(() => { }); // its frame and colour; the beam view draws the beam and takes its touches
            addSubviews(addButton);
        }

        public override void wireEvents()
        {
            // A click runs onAddClicked, which invokes the delegate set on the next line: the
            // interaction controller adds, then the button state is refreshed.
            addButton.wireAction(_ => onAddClicked());
            _designViewController.addClicked = () => { controller.onAddButtonClick(); setButtonVisibility(); };
            // Both layers redraw through the same invalidate, so either request repaints this
            // whole view.
            controller.invalidateFrontLayer = invalidate;
            controller.invalidateBackLayer = invalidate;
            // A full computation and a model change both report through beamViewModelChanging, and
            // a finished change schedules synchronization.
            controller.triggerFullComputation = _designViewController.beamViewModelChanging;
            controller.modelChanging = _designViewController.beamViewModelChanging;
            controller.modelChanged = _designViewController.scheduleSynchronization;
            controller.selectionChanged = _designViewController.beamViewSelectionChanged;
            controller.hideNumpadAndClearExternalInteractions = _designViewController.dismissCardAndNumpad;
            nativeView.acceptKeyboardEvents = true; // the beam takes the keys once a click makes it the window's first responder
            // Delete and backspace remove the selection and report the key handled; any other key
            // goes to the key handler, whose result is returned.
            onKeyInput = (characters, key) => { if (key != SpecialKey.delete && key != SpecialKey.backspace) return _designViewController.keyHandlerController.onKeyDown(characters, key); controller.deleteSelection(); return true; };
            controller.writeBeamLength = _designViewController.editController.handleBeamLengthWrite;
        }

        public override void unwireEvents()
        {
            addButton.Action = null;
            // This is reset to an empty delegate rather than null because onAddClicked invokes
            // addClicked without a null check.
            _designViewController.addClicked = () => { };
            onKeyInput = null;
        }

        protected override void touchesBegan(touch_args args) => controller.TouchStart(args);

        protected override void touchesMoved(touch_args args) => controller.TouchMove(args);

        protected override void touchesEnded(touch_args args) => controller.TouchEnd(args);

        /// <summary>
        /// The cancel location is not passed on.
        /// </summary>
        protected override void touchesCancelled(Vector location) => controller.TouchCancel();

        public override void LayoutSubviews()
        {
            // The beam view fills this view, with bounds given as x, y, width, height.
            controller.view.bounds = new double[] { 0, 0, frame.width, frame.height };
            // This gives a 32-by-32 button 8 in from the top and right edges: at width 400 it
            // spans x 360 to 392.
            addButton.frame = new rectangle(frame.width - 40, 8, 32, 32);
        }

        public override void paint(IGraphics g)
        {
            // Nothing is drawn until a design model is loaded.
            if (controller.view.designModel == null)
                return;
            // Later draws cover earlier ones: the beam, then its content, then the load and
            // constraint-type overlays, and base painting last.
            controller.draw(g, new rectangle(0, 0, frame.width, frame.height));
            controller.view.drawContent(g);
            if (controller.displayAddLoadButton)
                controller.view.addLoadButtons.draw(g);
            if (controller.changeLoadTypeMode)
                controller.view.changeConstraintTypeButtons.draw(g);
            base.paint(g);
        }

        public override void onUpdateViewModel()
        {
            // Only a BeamAnalysisModel design is shown; a missing controller or another design
            // type leaves the view as it was.
            if (!(_designViewController?.model.design is BeamAnalysisModel design))
                return;
            controller.setViewModelAndFlushState(design);
            // Layout reruns so the freshly loaded beam view gets this view's bounds.
            LayoutSubviews();
            _designViewController.scheduleSynchronization();
            setButtonVisibility();
        }

        /// <summary>
        /// The button is hidden in read-only mode, and its on-state mirrors whether the add-load
        /// buttons are displayed.
        /// </summary>
        void setButtonVisibility() { addButton.hidden = _designViewController.readOnlyMode; addButton.on = controller.displayAddLoadButton; }

        /// <summary>
        /// This resets to the side-on direction with the zoom that fits the content, replacing any
        /// accumulated scale.
        /// </summary>
        void resetPan() => receivePan(pan_direction.tilt_horizontal__pan_horizontal, _designViewController.zoomFromContent(false));

        /// <summary>
        /// Zoom multiplies: starting from 1, two clicks give about 1.111 and then about 1.235.
        /// </summary>
        void zoomInClicked(IPortableView sender) => viewerTransform.zoom(10 / 9.0);

        void closeFrontLayer() => _maybeFrontLayerView?.destroy();

        void onAddClicked() => _designViewController.addClicked();

        /// <summary>
        /// The modal frame is the target rectangle fitted to the default modal aspect ratio, and
        /// nothing opens while no hosted view is set.
        /// </summary>
        void openHostedModal(rectangle targetRect) => hostedViewController?.openAsModalOnFrame(targetRect.aspectFit(__defaults.modal_view_target_aspect_ratio));

        void closeHostedView() => hostedViewController?.close();

        void dismissModal() => modalViewController.on_dismiss();

        // The beam panel's viewer (the direction the beam is seen from, its zoom) and the view it shows over the beam as a modal.
        /// <summary>The ways the viewer turns the beam (tilted and panned horizontally: seen side on).</summary>
        enum pan_direction { tilt_horizontal__pan_horizontal }

        sealed class viewer_transform
        {
            public pan_direction direction;
            /// <summary>
            /// The scale stays at 1 until a pan or zoom changes it.
            /// </summary>
            public double scale = 1;

            public void zoom(double factor) => scale *= factor;
        }

        readonly viewer_transform viewerTransform = new viewer_transform();

        void receivePan(pan_direction direction, double zoom)
        {
            // Direction and scale are replaced, not combined, and then the view repaints.
            viewerTransform.direction = direction;
            viewerTransform.scale = zoom;
            invalidate();
        }

        /// <summary>A view shown over the beam on a frame; null while none is.</summary>
        sealed class hosted_view
        {
            public void openAsModalOnFrame(rectangle frame) { }

            public void close() { }

            public void on_dismiss() { }
        }

        hosted_view hostedViewController, modalViewController;
    }
}
