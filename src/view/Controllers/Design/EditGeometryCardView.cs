namespace ixsavo.view.design.geometrycard
{
    using jalrofen.config;
    using jalrofen.core.config;
    using jalrofen.drawing;
    using jalrofen.drawing.functions;
    using jalrofen.manifolddimensions.views;
    using jalrofen.vectors;
    using jalrofen.view;
    using ixsavo.limitchecks;
    using ixsavo.model.design;
    using ixsavo.model.plots;
    using ixsavo.view.design.controller;
    using ixsavo.view.design.shapeeditor;
    using static jalrofen.core.app.app;
    using static jalrofen.core.cs;
    using static jalrofen.core.typealiases;
    using static jalrofen.drawing.functions.drawrect;
    using static jalrofen.units.dynamics.pressure;
    using static jalrofen.vectors.functions.subtract;
    using static ixsavo.limitchecks.check_each_load_case;
    using static ixsavo.model.design.shape_editor.shape_editor_control;
    using static ixsavo.model.plots.desmos_bending_stress_plot;
    using static ixsavo.model.plots.live_max_bending_stress;
    using static ixsavo.model.plots.live_max_shear_stress_at;

    /// <summary>
    /// Edit the geometry (shape) of the beam.
    /// </summary>
    class EditGeometryCardView : APortableView, FocusableView
    {
        bool readOnly;

        CrossSectionEditView crossSectionEditView;

        BendingStressPlotView bendingStressPlot;

        ShearStressPlotView shearStressPlot;

        BeamDesignViewController _designViewController;

        public bool isReadOnly { set {} }

        /// <summary>
        /// Needed to interact when the user is modifying the beam shape.
        /// </summary>
        public BeamDesignViewController designViewController { set {} }

        bool displayShapeEditor => model.shapeEditor != null;

        /// <summary>
        /// Create subviews and event handlers. Does not wire event handlers.
        /// </summary>
        public override void create() { }

        /// <summary>
        /// Compute values and styles that depend on the model.
        /// </summary>
        public override void style() { }

        /// <summary>
        /// Want to get notified when the model updates, so that we can update our own state (not views).
        /// </summary>
        public override void wireEvents() { }

        /// <summary>
        /// Remove event handler subscriptions. Called in close().
        /// </summary>
        public override void unwireEvents() { }

        /// <summary>
        /// Layout subviews within frame.
        /// </summary>
        public override void LayoutSubviews() { }

        /// <summary>
        /// Draw this view using g. Graphics should be oriented in the view's own coordinate system.
        /// </summary>
        /// <param name="g"></param>
        public override void paint(IGraphics g) { }

        void handleModelUpdate(APortableView sender) => receiveProps(maxIsv, limitPlotVectors, maybe(shaftCheck));

        void receiveProps(max_internal_stress_vertical_plots? v, limit_plot_vectors? limitPlots, (deflection_checks defl, stress_checks stress)? checks) { }

        /// <summary>
        /// The situation is that a different view has been selected. 
        /// All others need to handle triggerClearInteraction to release the touch.
        /// </summary>
        /// <param name="selectedView"></param>
        public void triggerClearInteractionConditionally(FocusableView selectedView) { }

        /// <summary>
        /// If you enable a gesture recognizer, you will not receive touch-ended events here!
        /// </summary>
        /// <param name="args"></param>
        protected override void touchesEnded(touch_args args) { }

        public void applyUpdate(APortableView sender) { }

        void onPropsChanged((max_internal_stress_vertical_plots?, limit_plot_vectors?, (deflection_checks, stress_checks)?)? props) => receiveProps(props?.Item1, props?.Item2, props?.Item3);

        void drawChildRect(rectangle childRect) => drawRelative(childRect);

        void removeCrossSectionEditView() => removeRelative(crossSectionEditView);
    }
}
