/*
 * Display strings for the x and u ranges, each a left value and a range.
 */
namespace ixsavo.view.design.equations
{
    internal struct equations_page_model
    {
        public RangeStrings xRange;
        public RangeStrings uRange;

        public struct RangeStrings
        {
            public string leftValueString;
            public string rangeString;
        }
    }
}
