using jalrofen.numerics;

namespace beamer.unit
{
    // Unit conversions of the values typed on the beam's labels.
    internal static class unitUtils
    {
        // A value typed in the given units, in SI (internal) units.
        public static double toSIUnits(double value, unit_info units) => UnitConversions.toInternalUnits(value, units);
    }
}
