using ixsavo.model.design;

namespace ixsavo.view
{
    // The design a read-only design editor shows (none: an empty editor).
    class design_editor_model_data
    {
        public readonly BeamAnalysisModel design;

        // What is selected in the editor showing it.
        public SelectionModel selectionModel;

        public design_editor_model_data() { }

        public design_editor_model_data(BeamAnalysisModel design)
        {
            this.design = design;
        }
    }
}
