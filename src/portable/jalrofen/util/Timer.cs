/*
 * Offers static timing and logging entry points that share one static accumulator; the methods
 * contain no statements.
 */
using System;
using jalrofen.app;
using jalrofen.util.logging;

namespace jalrofen.utils
{
    class timer
    {
        static readonly Accumulator Accumulator = new Accumulator();

        /// <summary>
        /// Get-only with an initialiser, so it stays true and cannot be changed at run time.
        /// </summary>
        static bool isEnabled { get; } = true;

        public static void timed(string tag, Action action, LoggingLevel LoggingLevel = LoggingLevel.DEBUG) { }

        static void processEnd(string tag, LoggingLevel LoggingLevel, TimeSpan timespan) { }

        public static void log(string tag, double value) { }
    }
}
