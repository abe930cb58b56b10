namespace ixsavo.view.design.editor
{
    using jalrofen.config;
    using jalrofen.core.config;
    using jalrofen.drawing;
    using jalrofen.manifolddimensions.views;
    using jalrofen.strings;
    using jalrofen.view;
    using ixsavo.model.design;
    using ixsavo.view.design.controller;
    using hl = jalrofen.core.config.cs.US_Imperial_dark;
    using static jalrofen.core.typealiases;
    using static jalrofen.drawing.functions.drawrect;

    /// <summary>
    /// Title and description.
    /// The title may contain a TextField. Otherwise, we just use a LabelView.
    /// </summary>
    class AnnotationsView : APortableView
    {
        /// <summary>
        /// Null until assigned. onUpdateViewModel returns early without it, and the edit handlers
        /// use ?. so edits made before it is set are dropped.
        /// </summary>
        BeamDesignViewController _designViewController;

        LabelView _titleView;

        PortableTextView _descriptionView;

        PortableLabelView _dateLabel;

        public BeamDesignViewController designViewController { set { _designViewController = value; } }

        LabelView titleView { set { _titleView = value; } }

        PortableTextView descriptionView { set { _descriptionView = value; } }

        PortableLabelView dateLabel { set { _dateLabel = value; } }

        theme theme => __theme;

        double labelHeight => fonts.uiFontHeightSmall;

        /// <summary>
        /// Four spacings tall, for example 32 when spacing is 8.
        /// </summary>
        double descriptionHeight => 4 * hl.spacing.sm;

        double spacing => hl.spacing.sm;

        /// <summary>
        /// Create subviews and event handlers. Does not wire event handlers.
        /// </summary>
        public override void create()
        {
            // The field is typed LabelView but holds a PortableTextBox. wireEvents and
            // unwireEvents cast it back, so another type here would throw InvalidCastException
            // there.
            titleView = new PortableTextBox { placeholder = "Title" };
            descriptionView = new PortableTextView { placeholder = "Description" };
            dateLabel = new PortableLabelView();
            base.create();
            addSubviews(_titleView, _descriptionView, _dateLabel);
        }

        /// <summary>
        /// Compute values and styles that depend on the model.
        /// </summary>
        public override void style() { }

        /// <summary>
        /// Want to get notified when the model updates, so that we can update our own state (not views).
        /// </summary>
        public override void wireEvents()
        {
            ((PortableTextBox)_titleView).onValueChanged = onTitleChanged;
            // Assignment rather than +=, so this view is the only listener, and setting null in
            // unwireEvents detaches it fully.
            _descriptionView.onValueChanged = onDescriptionChanged;
        }

        /// <summary>
        /// Remove event handler subscriptions. Called in close().
        /// </summary>
        public override void unwireEvents()
        {
            ((PortableTextBox)_titleView).onValueChanged = null;
            _descriptionView.onValueChanged = null;
        }

        /// <summary>
        /// If you enable a gesture recognizer, you will not receive touch-ended events here!
        /// </summary>
        /// <param name="args"></param>
        protected override void touchesEnded(touch_args args) { }

        /// <summary>
        /// Layout subviews within frame.
        /// </summary>
        public override void LayoutSubviews()
        {
            // The title runs from spacing to 2 * spacing + labelHeight, where the description
            // starts. With spacing 8 and labelHeight 16: title 8 to 32, description 32 to 64, date
            // 72 to 88.
            _titleView.frame = new rectangle(spacing, spacing, frame.width - 2 * spacing, labelHeight + spacing);
            _descriptionView.frame = new rectangle(spacing, 2 * spacing + labelHeight, frame.width - 2 * spacing, descriptionHeight);
            _dateLabel.frame = new rectangle(spacing, 3 * spacing + labelHeight + descriptionHeight, frame.width - 2 * spacing, labelHeight);
        }

        /// <summary>
        /// Current state of the model. Subviews should update.
        /// </summary>
        public override void onUpdateViewModel()
        {
            // With no controller or no model, the subviews keep the text they last showed.
            var design = _designViewController?.beamModel;
            if (design == null)
                return;
            _titleView.Text = design.title;
            _descriptionView.Text = design.description;
            updateTimestampLabel();
        }

        /// <summary>
        /// Called only after the null check in onUpdateViewModel. updatedOn is read as Unix
        /// milliseconds and shown in local time with the culture's short "g" date and time pattern.
        /// </summary>
        void updateTimestampLabel() => _dateLabel.Text = System.DateTimeOffset.FromUnixTimeMilliseconds(_designViewController.beamModel.updatedOn).LocalDateTime.ToString("g");

        /// <summary>
        /// Without a controller the edit is not passed on.
        /// </summary>
        void onDescriptionChanged(string value) => _designViewController?.updateDescription(value, newline_placement.optional);

        void onTitleChanged(string value) => _designViewController?.updateTitle(value);
    }
}
