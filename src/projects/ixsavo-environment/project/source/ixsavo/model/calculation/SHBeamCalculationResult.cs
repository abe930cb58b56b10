using ixsavo.model.design;

namespace ixsavo.model.calculation
{
    /// <summary>One calculation of a design: the design as it was calculated and what the calculation gave.</summary>
    internal class SHBeamCalculationResult
    {
        public IBeamSetupModel model { get; }
        public full_results results { get; }

        public SHBeamCalculationResult(IBeamSetupModel model, full_results results)
        {
            this.model = model;
            this.results = results;
        }
    }
}
