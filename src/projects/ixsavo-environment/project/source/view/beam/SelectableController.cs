namespace ixsavo.view.beam
{
    interface SelectableController
    {
        ISelectableController Preselection { get; }
        BindableLabelController selectedMarker { get; }
    }
}
