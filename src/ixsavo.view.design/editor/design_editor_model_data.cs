using ixsavo.model.design;

namespace ixsavo.view
{
    // The design a read-only design editor shows (none: an empty editor).
    class design_editor_model_data
    {
        public readonly BeamAnalysisModel design;

        public design_editor_model_data() { }

        public design_editor_model_data(BeamAnalysisModel design)
        {
            this.design = design;
        }
    }
}
