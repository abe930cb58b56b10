using System;

namespace ixsavo.view.design.diagrams
{
    /// <summary>What a diagram card shows: the plot, or its reading at the ruler.</summary>
    static class PlotRenderView
    {
        public enum Mode { plot, result }
    }
}
