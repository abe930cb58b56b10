namespace ixsavo.model.design
{
    /// <summary>Braced along its whole length.</summary>
    class FullyBracedLengthModel : BracingLengthModel
    {
        public FullyBracedLengthModel(double maximumCb) : base(maximumCb, null) { }
    }
}
