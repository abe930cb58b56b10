using System;
using System.Runtime.CompilerServices;

namespace jalrofen.util.logging {
    /// <summary>
    /// The system log (standard error): warnings of the app's own machinery, written when logging is on.
    /// </summary>
    class SystemLogger {
        public static SystemLogger logger { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new SystemLogger();

        public logging_directives directives;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void warning(string message) {
            // Writes only when the directives turn logging on, and they start off.
            if (directives.isLogging) Console.Error.WriteLine($"warning: {message}");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void warning(Exception e, string message, bool enableRethrowing = false, bool loggingEnabled = true, LoggingLevel? loglevel = null) {
            // Goes by loggingEnabled rather than the directives, and rethrows after writing when
            // asked.
            if (loggingEnabled) Console.Error.WriteLine($"warning: {message}\n{e}");
            if (enableRethrowing) throw e;
        }
    }
}
