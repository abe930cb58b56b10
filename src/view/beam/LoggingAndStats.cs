using jalrofen.util.logging;

namespace ixsavo.view.beam
{
    // The beam view's debug log, written through the app's Logger.
    internal class LoggingAndStats
    {
        public static readonly LoggingAndStats shared = new LoggingAndStats();

        public void debugPrint(string message) => Logger.debug(message);
    }
}
