namespace ixsavo.view.design.geometrycard
{
    using System.Linq;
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
    using static jalrofen.app.App;
    using static jalrofen.core.config.cs.US_Imperial_dark;
    using static jalrofen.core.typealiases;
    using static jalrofen.drawing.functions.drawrect;
    using static jalrofen.numerics.PressureUnits;
    using static jalrofen.vectors.functions.subtract;
    using static ixsavo.limitchecks.LimitChecks;
    using static beamer.model.crosssection.CrossSectionShapeModel;
    using static ixsavo.model.plots.internal_stress_vertical_plots;
    using static ixsavo.model.plots.max_internal_stress_vertical_plots;
    using static ixsavo.model.calculation.vertical_pointer_results;

    /// <summary>
    /// Edit the geometry (shape) of the beam.
    /// </summary>
    class EditGeometryCardView : APortableView, FocusableView
    {
        /// <summary>
        /// Read only in create, for the template buttons and the editor, so isReadOnly must be set
        /// before create.
        /// </summary>
        bool readOnly;

        CrossSectionEditView crossSectionEditView;

        BendingStressPlotView bendingStressPlot;

        ShearStressPlotView shearStressPlot;

        BeamDesignViewController _designViewController;

        // The results the card last showed (re-applied when the model updates).
        max_internal_stress_vertical_plots? maxIsv;

        limit_plot_vectors? limitPlotVectors;

        (deflection_checks, stress_checks) shaftCheck;

        public bool isReadOnly { set { readOnly = value; } }

        /// <summary>
        /// Needed to interact when the user is modifying the beam shape.
        /// </summary>
        public BeamDesignViewController designViewController { set { _designViewController = value; } }

        DesignViewModel model => _designViewController.model;

        bool displayShapeEditor => model.shapeEditor != null;

        /// <summary>
        /// Create subviews and event handlers. Does not wire event handlers.
        /// </summary>
        public override void create()
        {
            // One button for each section type. Its enabled state is fixed here, and a click
            // creates a custom shape of that type.
            foreach (var renderHint in beamer.model.db.SectionTypes.values)
                addSubviews(new LabelButtonUIViewEx { isEnabled = !readOnly, Text = new ixsavo.crosssection.library.TypeIcon().iconForCategoryName(renderHint).description, onClick = _ => _designViewController.editController.handleCreateCustomShape(renderHint) });
            // The controller is copied into the editor here, so designViewController must be set
            // before create.
            crossSectionEditView = new CrossSectionEditView { designViewController = _designViewController, isReadOnly = readOnly };
            addSubviews(crossSectionEditView);
            bendingStressPlot = new BendingStressPlotView();
            shearStressPlot = new ShearStressPlotView();
            addSubviews(bendingStressPlot, shearStressPlot);
            base.create();
        }

        /// <summary>
        /// Compute values and styles that depend on the model.
        /// </summary>
        public override void style() { }

        /// <summary>
        /// Want to get notified when the model updates, so that we can update our own state (not views).
        /// </summary>
        public override void wireEvents() { _designViewController.onSectionStressesChanged += onPropsChanged; }

        /// <summary>
        /// Remove event handler subscriptions. Called in close().
        /// </summary>
        public override void unwireEvents() { _designViewController.onSectionStressesChanged -= onPropsChanged; }

        /// <summary>
        /// Layout subviews within frame.
        /// </summary>
        public override void LayoutSubviews()
        {
            // Rows of the shape templates, PerRow to a row, over the shape editor.
            const int PerRow = 2;
            // Every LabelButtonUIViewEx subview is taken as a template and laid out in the grid.
            var templates = subviews.OfType<LabelButtonUIViewEx>().ToArray();
            for (var i = 0; i < templates.Length; i++)
                templates[i].frame = new rectangle(i % PerRow * frame.width / PerRow, i / PerRow * 24, frame.width / PerRow, 24);
            // Rounds up to whole rows: 5 templates make 3 rows, so top is 72. With no templates,
            // top is 0.
            var top = (templates.Length + PerRow - 1) / PerRow * 24;
            // The section's bending and shear stress plots beside it.
            crossSectionEditView.frame = new rectangle(0, top, frame.width - 120, frame.height - top);
            bendingStressPlot.frame = new rectangle(frame.width - 120, top, 60, frame.height - top);
            shearStressPlot.frame = new rectangle(frame.width - 60, top, 60, frame.height - top);
        }

        /// <summary>
        /// Draw this view using g. Graphics should be oriented in the view's own coordinate system.
        /// </summary>
        /// <param name="g"></param>
        public override void paint(IGraphics g) { }

        void handleModelUpdate(APortableView sender) => receiveProps(maxIsv, limitPlotVectors, maybe(shaftCheck));

        void receiveProps(max_internal_stress_vertical_plots? v, limit_plot_vectors? limitPlots, (deflection_checks defl, stress_checks stress)? checks)
        {
            maxIsv = v;
            limitPlotVectors = limitPlots;
            // Missing checks are stored as the default pair.
            shaftCheck = checks ?? default;
            var userUnits = _designViewController.userUnits;
            // The bending plot takes only the stress checks, while the shear plot takes both.
            bendingStressPlot.handleModelUpdate(v, limitPlots, checks?.stress, userUnits, userUnits.notation);
            shearStressPlot.handleModelUpdate(v, limitPlots, checks, userUnits, userUnits.notation);
        }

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

        /// <summary>The shape editor shows the design's own section (stored under the design's id) or its library section while its shape model is at hand; on the main queue, as an edit may come from another thread.</summary>
        public void applyUpdate(APortableView sender) => AssertForceMainQueue.perform(() =>
        {
            var reference = model.file?.crossSection?.reference;
            // When both ids are null, for example with no file, they compare equal and the shape
            // is shown.
            var shape = reference?.id == model.file?.id || reference?.designationId != null ? model.crossSectionView.model : null;
            crossSectionEditView.hidden = shape == null;
            if (shape != null) crossSectionEditView.setModel(shape);
        });

        /// <summary>
        /// A null props clears all three cached results.
        /// </summary>
        void onPropsChanged((max_internal_stress_vertical_plots?, limit_plot_vectors?, (deflection_checks, stress_checks)?)? props) => receiveProps(props?.Item1, props?.Item2, props?.Item3);

        /// <summary>
        /// The whole card is invalidated, whatever rectangle is given.
        /// </summary>
        void drawChildRect(rectangle childRect) => drawRelative(childRect);

        // Redraws the card where a child (its frame in the card) changed: the native view redraws the card whole.
        void drawRelative(rectangle childRect) => invalidate();

        void removeCrossSectionEditView() => removeRelative(crossSectionEditView);

        // Takes a child out of the card (the native view redraws the card whole).
        void removeRelative(APortableView child) => removeSubview(child);
    }
}
