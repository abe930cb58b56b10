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
    partial class DesignBeamView : APortableView
    {
        APortableView _maybeFrontLayerView;

        RoundButtonUIViewEx addButton;

        BeamDesignViewController _designViewController;

        bool _displayingRightPanel;

        public BeamInteractionController controller { get; } = new BeamInteractionController();

        public APortableView maybeFrontLayerView { set {} }

        public BeamDesignViewController designViewController { set {} }

        public bool displayingRightPanel { set {} }

        public override void create() { base.create(); }

        public override void wireEvents() { }

        public override void unwireEvents() { }

        protected override void touchesBegan(touch_args args) { }

        protected override void touchesMoved(touch_args args) { }

        protected override void touchesEnded(touch_args args) { }

        protected override void touchesCancelled(Vector location) { }

        public override void LayoutSubviews() { }

        public override void paint(IGraphics g) { }

        public override void onUpdateViewModel() { }

        void setButtonVisibility() { }

        void resetPan() => receivePan(pan_direction.tilt_horizontal__pan_horizontal, _designViewController.zoomFromContent(false));

        void zoomInClicked(IPortableView sender) => viewerTransform.zoom(10 / 9.0);

        void closeFrontLayer() => _maybeFrontLayerView?.destroy();

        void onAddClicked() => _designViewController.addClicked();

        void openHostedModal(rectangle targetRect) => hostedViewController?.openAsModalOnFrame(targetRect.aspectFit(__defaults.modal_view_target_aspect_ratio));

        void closeHostedView() => hostedViewController?.close();

        void dismissModal() => modalViewController.on_dismiss();
    }
}
