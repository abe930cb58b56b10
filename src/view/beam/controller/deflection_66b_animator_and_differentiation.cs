using ixsavo.model.solver;

namespace ixsavo.view.beam.controller
{
    // The results the beam view draws its deflected shape from: the solver's input, the reactions and the analysis.
    internal struct deflection_66b_animator_and_differentiation
    {
        public solver_input? input;
        public reactions_solution? reactions;
        public beam_analysis_output? analysis;
    }
}
