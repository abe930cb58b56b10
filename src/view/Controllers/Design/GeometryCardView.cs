namespace ixsavo.view.design.geometrycard
{
    using jalrofen.config;
    using jalrofen.core.config;
    using jalrofen.drawing;
    using jalrofen.manifolddimensions.views;
    using jalrofen.numerics;
    using jalrofen.strings;
    using jalrofen.view;
    using ixsavo.model.analysis;
    using ixsavo.model.design;
    using ixsavo.view.design.controller;
    using ixsavo.view.design.numpad;
    using static jalrofen.core.typealiases;
    using static jalrofen.vectors.functions.add;

    class GeometryCardView : APortableView
    {
        bool readOnly;

        bool grayOutArea;

        RoundButtonUIViewEx openCrossSectionLibraryButton;

        ValueWithUnitsInputView momentOfInertiaValueEditView;

        PortableLabelView geometryLabel;

        ValueWithUnitsInputView areaValueEditView;

        BeamDesignViewController _designViewController;

        public bool isReadOnly { set { readOnly = value; } }

        theme theme => __theme;

        stylesheet editableStyle => __static.styles.GeometryCardView.editable;

        stylesheet readOnlyStyle => __static.styles.GeometryCardView.readOnly;

        /// <summary>
        /// Depends on the declaration order of profile_type: reordering its members changes which
        /// profiles show the area row.
        /// </summary>
        bool displayAreaRow => model.profileType.between(profile_type.I_beam, profile_type.C_channel);

        public BeamDesignViewController designViewController { set { _designViewController = value; } }

        BeamAnalysisModel model { get => _designViewController.model; }

        /// <summary>
        /// Create subviews and event handlers. Does not wire event handlers.
        /// </summary>
        public override void create()
        {
            // The rows appear in the order they are built here. Each ref assigns the field, so all
            // four inputs are set after create.
            containNextToPrev(new_horizontal_cell_with_content(ref geometryLabel, string.Empty));
            nextRow();
            containToTheLeft(new_horizontal_cell_with_content(ref openCrossSectionLibraryButton, 16, "image:open-cross-section-library"));
            openCrossSectionLibraryButton.Text = jalrofen.localization.LocalizedStrings.OPEN_SECTION_LIBRARY; // no image of that name in the project
            nextRow();
            containNextToPrev(new_horizontal_cell_with_content(ref momentOfInertiaValueEditView, 16));
            nextRow();
            containNextToPrev(new_horizontal_cell_with_content(ref areaValueEditView, 16));
            nextRow();
            base.create();
        }

        /// <summary>
        /// Want to get notified when the model updates, so that we can update our own state (not views).
        /// </summary>
        public override void wireEvents()
        {
            openCrossSectionLibraryButton.onClick += onOpenCrossSectionLibrary;
            // Both inputs use the design view controller as their numpad controller.
            momentOfInertiaValueEditView.numpadController = areaValueEditView.numpadController = _designViewController;
            // Values that are not a value_with_units, null among them, are not written.
            momentOfInertiaValueEditView.onValueChanged = value => { if (value is value_with_units v) _designViewController.editController.handleInertiaValueWrite(v); };
            areaValueEditView.onValueChanged = value => { if (value is value_with_units v) _designViewController.editController.handleAreaValueWrite(v); };
        }

        /// <summary>
        /// Remove event handler subscriptions. Called in close().
        /// </summary>
        public override void unwireEvents()
        {
            openCrossSectionLibraryButton.onClick -= onOpenCrossSectionLibrary;
            momentOfInertiaValueEditView.onValueChanged = null;
            areaValueEditView.onValueChanged = null;
        }

        /// <summary>
        /// Layout subviews within frame.
        /// </summary>
        public override void LayoutSubviews() { LayoutTableSubviews(); }

        /// <summary>
        /// Draw this view using g. Graphics should be oriented in the view's own coordinate system.
        /// </summary>
        /// <param name="g"></param>
        public override void paint(IGraphics g) { }

        /// <summary>
        /// The model is not being updated, but rather, the user's edits are being applied to the model.
        /// </summary>
        public void applyUpdate()
        {
            // A model that is not a BeamAnalysisFile leaves the label blank and both inputs empty.
            var section = (model as BeamAnalysisFile)?.crossSection;
            // A library section is named by its designation; a section of the design's own (stored under an id, from a shape template)
            // after its template.
            geometryLabel.Text = section?.reference?.designationId != null ? section.reference.Value.designationUS ?? section.reference.Value.designationSI
                : section?.reference?.id == null ? string.Empty : new ixsavo.crosssection.library.TypeIcon().iconForCategoryName(section.renderHint).description;
            // A value the section does not give (no unit) shows as an empty input; the others in the user's unit.
            value_with_units? given(value_with_units? v, MeasurementType type) => v?.units.nameId == null ? null : _designViewController.userUnits == null ? v : new value_with_units(v.Value.value, v.Value.units, _designViewController.userUnits.unitFor(type));
            momentOfInertiaValueEditView.setValue(given(section?.momentOfInertia, MeasurementType.MomentOfInertia));
            areaValueEditView.setValue(given(section?.area, MeasurementType.Area));
        }

        /// <summary>
        /// Compute values and styles that depend on the model.
        /// </summary>
        public override void style() { }

        /// <summary>
        /// If you enable a gesture recognizer, you will not receive touch-ended events here!
        /// </summary>
        /// <param name="args"></param>
        protected override void touchesEnded(touch_args args) { }

        void onMomentOfInertiaChanged(value_with_units? value) => momentOfInertiaValueEditView.applyUpdate();

        void onAreaChanged(value_with_units? value) => areaValueEditView.applyUpdate();

        void onOpenCrossSectionLibrary(IPortableView sender) => _designViewController.open_cross_section_library();
    }
}
