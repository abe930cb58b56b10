/*
 * Fixed English titles for the limits card.
 */
namespace ixsavo.view.nls
{
    /// <summary>The limits card's titles.</summary>
    static class LimitsStrings
    {
        public const string SERVICEABILITY_LIMIT = "Serviceability limit";
        /// <summary>
        /// Ends at the slash, so the denominator's value follows it.
        /// </summary>
        public const string DENOMINATOR = "Deflection limit L /";
        public const string STRENGTH_LIMIT = "Strength limit";
    }
}
