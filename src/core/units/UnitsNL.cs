/*
 * Maps unit semantics such as distance, pitch or speed to the localization key of the label shown
 * for them. Several semantics share one key: distance, height and location_error use the metres
 * key, and pitch, roll and yaw use the degrees key.
 */
using jalrofen.apps.nls;
using jalrofen.localization.strings;
using System.Collections.Generic;

namespace jalrofen.apps.units {
    class UnitsNL {
        /// <summary>
        /// A lookup by any semantic not listed here misses the dictionary.
        /// </summary>
        public static readonly Dictionary<string, NLDeflectionLabels> unitSemanticToStringKey = new Dictionary<string, NLDeflectionLabels> {
            ["distance"] = new NLDeflectionLabels("distanceunit.metres"),
            ["direction"] = new NLDeflectionLabels("direction.persec"),
            ["elevation"] = new NLDeflectionLabels("elevationunit.short.mils"),
            ["height"] = new NLDeflectionLabels("distanceunit.metres"),
            ["location_error"] = new NLDeflectionLabels("distanceunit.metres"),
            ["pitch"] = new NLDeflectionLabels("angleunit.short.degrees"),
            ["roll"] = new NLDeflectionLabels("angleunit.short.degrees"),
            ["speed"] = new NLDeflectionLabels("distanceunit.section.metres_per_second"),
            ["time"] = new NLDeflectionLabels("distanceunit.section.seconds"),
            ["yaw"] = new NLDeflectionLabels("angleunit.short.degrees")
        };
    }
}
