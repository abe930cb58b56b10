namespace ixsavo.view.home
{
    // What the toolbar's export buttons export: the design the home screen's preview shows (the selected one), as that view draws it.
    partial class HomeTopToolbar
    {
        public ReadOnlyDesignView selectedDesignView
        {
            set
            {
                exportLinkButton.design = () => value.contentScrollView.designData.design;
                exportPdfButton.designView = () => value;
                exportPdfButton.fileName = () => (value.contentScrollView.designData.design as ixsavo.model.design.BeamAnalysisFile)?.title;
            }
        }
    }
}
