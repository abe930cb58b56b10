namespace ixsavo.plots {
    class PlotSegmentsService
    {
        public PlotSegmentsService() {
        }
    }
}
