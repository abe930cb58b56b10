using System;
using System.Runtime.ExceptionServices;

namespace jalrofen.util.logging
{
    class SystemLogger
    {
        public static readonly SystemLogger logger = new SystemLogger();

        public readonly logging_directives directives = new logging_directives();

        public void warning(string message)
        {
            if (directives.isLogging) Console.Error.WriteLine($"warning: {message}");
        }

        public void warning(Exception e, string message, bool enableRethrowing = false, bool loggingEnabled = true)
        {
            if (loggingEnabled && directives.isLogging) Console.Error.WriteLine($"warning: {message} {e}");
            if (enableRethrowing) ExceptionDispatchInfo.Capture(e).Throw();
        }
    }

    class logging_directives
    {
        public bool isLogging = true;
    }
}
