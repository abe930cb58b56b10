/*
 * Bundles both rulers' readings, each nullable so either can be absent.
 */
namespace ixsavo.model.calculation
{
    /// <summary>The two rulers' readings.</summary>
    internal struct ruler_results
    {
        public horizontal_pointer_results? horizontal;
        public vertical_pointer_results? vertical;
    }
}
