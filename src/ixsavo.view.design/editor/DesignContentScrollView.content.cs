using jalrofen.view;

namespace ixsavo.view.design.editor
{
    /// <summary>
    ///     The plots a design preview's left plot area shows.
    /// </summary>
    internal enum PlotType
    {
        deflection,
        sensitivity
    }

    internal partial class DesignContentScrollView
    {
        /// <summary>
        ///     The design shown: an empty editor until one is set.
        /// </summary>
        private design_editor_model_data _designData = new design_editor_model_data();

        /// <summary>
        ///     The plot shown in the left plot area.
        /// </summary>
        public PlotType shownPlotType { get; private set; }

        /// <summary>
        ///     Gets or sets the design shown; a new design keeps the editor's selection model.
        /// </summary>
        public design_editor_model_data designData
        {
            get { return _designData; }
            set
            {
                value.selectionModel = _designData.selectionModel;
                _designData = value;
                _designViewController?.viewModelController.load(value.design);
                onUpdateViewModel();
                invalidate();
            }
        }

        /// <summary>
        ///     Shows the given plot in the left plot area.
        /// </summary>
        public void showPlotType(PlotType plotType)
        {
            shownPlotType = plotType;
            invalidate();
        }

        /// <summary>
        ///     Shows the loads put on the beam: the load list.
        /// </summary>
        public void displayNodeLoadPlot()
        {
            showLoadList = true;
        }

        /// <summary>
        ///     Clears the interaction of every focusable view it holds but the given one.
        /// </summary>
        public void releaseControlsExcept(FocusableView sender)
        {
            foreach (var view in subviews)
                (view as FocusableView)?.triggerClearInteractionConditionally(sender);
        }
    }
}
