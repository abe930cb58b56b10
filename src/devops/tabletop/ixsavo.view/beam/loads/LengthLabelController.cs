namespace ixsavo.view.beam.loads
{
    // A label of a length along the beam (a distributed load's middle), bound to its load when the view is.
    class LengthLabelController : BeamObjectLabelController
    {
        public LengthLabelController() : base(null, null)
        {
        }
    }
}
