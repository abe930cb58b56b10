/*
 * Swaps two variables through references, with a generic version and overloads for double and
 * NumericValue. It also holds two thresholds for significant figures.
 */
using System.Runtime.CompilerServices;
using jalrofen.numerics;
using _mi = System.Runtime.CompilerServices.MethodImplOptions;

namespace jalrofen.utils {
    internal static class MathUtils {

        internal const int CLEAN_SIGNIFICANT_FIGURES_THRESHOLD = 13;
        private const double SIGNIFICANT_FIGURES_THRESHOLD_ERROR = 0.00000000000001; // 1e-14

        [MethodImpl(_mi.NoInlining)]
        public static void swap<T>(ref T a, ref T b) {
            T c = a;
            a = b;
            b = c;
        }

        /// <summary>
        /// When both arguments are exactly double, overload resolution picks this overload over the
        /// generic one.
        /// </summary>
        [MethodImpl(_mi.NoInlining)]
        public static void swap(ref double a, ref double b) {
            double c = a;
            a = b;
            b = c;
        }

        [MethodImpl(_mi.NoInlining)]
        public static void swap(ref NumericValue a, ref NumericValue b) {
            var c = a;
            a = b;
            b = c;
        }
    }
}
