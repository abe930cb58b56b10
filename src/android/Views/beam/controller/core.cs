namespace ixsavo.app
{
    // Screen measures the beam view's thresholds are given in.
    internal static class core
    {
        // Millimetres on screen in points (1/72 inch).
        public static double millimetresToPoints(decimal millimetres) => (double)millimetres * 72 / 25.4;
    }
}
