using jalrofen.util.logging;

namespace Belvotor.Debug
{
    // Checks of conditions the beam view cannot go on without.
    internal static class DebugLogger
    {
        public static void guardOfFatalCondition(bool condition)
        {
            if (!condition)
                throw new System.InvalidOperationException("fatal condition in the beam view");
        }

        // Logs the error when the condition fails.
        public static void guardOfFatalCondition(jalrofen.Error error, bool condition)
        {
            if (!condition)
                Logger.error(error.ToString());
        }
    }
}
