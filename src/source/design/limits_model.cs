/*
 * Holds the denominator n of the deflection limit L/n; null means the design has no limit of its
 * own.
 */
namespace ixsavo.model.design
{
    record limits_model
    {
        public decimal? deflectionLimitDenominator { get; set; }
    }
}
