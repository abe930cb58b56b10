using jalrofen.numerics;

namespace ixsavo.model.design
{
    /// <summary>How the compression flange is braced: its unbraced length (none when fully braced) and the largest moment gradient factor Cb taken.</summary>
    abstract class BracingLengthModel
    {
        protected BracingLengthModel(double maximumCb, value_with_units? unbracedLength)
        {
            this.maximumCb = maximumCb;
            this.unbracedLength = unbracedLength;
        }

        public double maximumCb { get; }
        public value_with_units? unbracedLength { get; }
    }
}
