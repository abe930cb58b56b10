/*
 * Passes Cb and a required unbraced length to the base, which stores both.
 */
using jalrofen.numerics;

namespace ixsavo.model.design
{
    /// <summary>Braced at the given spacing.</summary>
    class CustomBracingLengthModel : BracingLengthModel
    {
        public CustomBracingLengthModel(double maximumCb, value_with_units unbracedLength) : base(maximumCb, unbracedLength) { }
    }
}
