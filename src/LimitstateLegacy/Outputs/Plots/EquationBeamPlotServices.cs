using jalrofen.numerics;
using MathNet.Numerics.LinearAlgebra;
using System.Runtime.CompilerServices;

namespace ixsavo.plots
{
    class EquationBeamPlotServices
    {
        private static readonly PlotSegmentsService plotSegmentsService = new PlotSegmentsService();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EquationBeamPlotServices() {
        }
    }
}
