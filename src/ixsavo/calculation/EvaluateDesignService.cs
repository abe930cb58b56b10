/*
 * Holds grid sizes for cross-section evaluation and a switch for situations.
 */
namespace ixsavo.calculation {

   static class EvaluateDesignService {
        const int CROSS_SECTION_VERTICAL_GRID_SIZE = 600;
        const int FAST_CROSS_SECTION_VERTICAL_GRID_SIZE = 20;
        /// <summary>
        /// The default grid size is 600 and the fast one is 20.
        /// </summary>
        internal static readonly int DEFAULT_GRID_SIZE = CROSS_SECTION_VERTICAL_GRID_SIZE;
        internal static readonly int FAST_GRID_SIZE = FAST_CROSS_SECTION_VERTICAL_GRID_SIZE;
        public static readonly bool enableSituations = true;

   }
}
