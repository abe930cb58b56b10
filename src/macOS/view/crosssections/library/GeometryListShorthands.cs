/*
 * Parses text into a double under the invariant culture, so "2.5" reads as 2.5 everywhere; invalid
 * text throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ixsavo.view.crosssections.library
{
    static class GeometryListShorthands
    {
        public static double ToDouble(this string text) => double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
    }
}
