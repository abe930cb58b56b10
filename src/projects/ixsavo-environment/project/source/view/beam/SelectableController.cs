namespace ixsavo.view.beam
{
    /// <summary>
    /// This has no leading I. It is a different type from ISelectableController, which the other
    /// interfaces extend.
    /// </summary>
    interface SelectableController
    {
        ISelectableController Preselection { get; }
        BindableLabelController selectedMarker { get; }

        /// <summary>Which way the controller's labels go from its marker (set as the ruler lays them out).</summary>
        Direction direction { set; }

        /// <summary>Which way a controller's labels go from its marker (the ruler's, on the diagrams).</summary>
        enum Direction { left, right, leftSelected, rightSelected }
    }
}
