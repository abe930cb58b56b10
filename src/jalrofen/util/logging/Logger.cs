/*
 * Writes log messages through a replaceable sink and filters them by a minimum level. Every public
 * overload, whether given text, an exception or a log_entry, ends in the private log(log_entry,
 * level). That method compares the level with the threshold and passes the entry's string form to
 * the sink. The threshold is the explicit loggingLevel when one is set, otherwise Debug in DEBUG
 * builds and Info in others. All settings are static, so they apply to the whole process and take
 * effect for later calls only.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using jalrofen.util.config;

namespace jalrofen.util.logging {
    static class Logger {

        static DateTime timerStart;

        static string _service;
        static string _serviceVersion;
        static LoggingLevel? _loggingLevel;
        /// <summary>
        /// Defaults to System.Diagnostics debug output; assigning systemLogger sends messages
        /// elsewhere.
        /// </summary>
        static Action<string> _systemLogger = message => System.Diagnostics.Debug.WriteLine(message);

        public static string service {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _service = value; }
        }

        public static string serviceVersion {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _serviceVersion = value; }
        }

        public static LoggingLevel? loggingLevel {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _loggingLevel = value; }
        }

        public static Action<string> systemLogger {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _systemLogger = value; }
        }

        /// <summary>
        /// Example: with loggingLevel unset in a release build the threshold is Info, so debug()
        /// calls produce nothing.
        /// </summary>
        static LoggingLevel minimumLevel {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _loggingLevel == null ? (BuildConfiguration.isDebug ? LoggingLevel.Debug : LoggingLevel.Info) : (LoggingLevel)_loggingLevel;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void debug(string o) {
            log(o, LoggingLevel.Debug);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void debug(log_entry entry) {
            log(entry, LoggingLevel.Debug);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void info(string o) {
            log(o, LoggingLevel.Info);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void info(log_entry entry) {
            log(entry, LoggingLevel.Info);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void info(Exception e) {
            log(e?.ToString(), LoggingLevel.Info);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void warn(log_entry entry) {
            log(entry, LoggingLevel.Warn);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void warn(string o) {
            log(o, LoggingLevel.Warn);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void warn(Exception e, string message = null) {
            // With a message, the text is the message, a newline, then the exception, and a null
            // exception leaves the message and a trailing newline. Without a message, the text is
            // just the exception's text, or null.
            log(message == null ? e?.ToString() : message + "\n" + e, LoggingLevel.Warn);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void error(log_entry entry) {
            log(entry, LoggingLevel.Error);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void error(string o) {
            log(o, LoggingLevel.Error);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void error(Exception e, string message = null, LoggingLevel? level = null) {
            // The optional level lets an exception be reported at a severity other than Error
            // while keeping the same formatting as warn.
            log(message == null ? e?.ToString() : message + "\n" + e, level ?? LoggingLevel.Error);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void log(string o, LoggingLevel level, log_entry? entry = null) {
            // Wraps the plain text in a log_entry whose message field is that text.
            log(new log_entry { message = o }, level);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void log(log_entry o, LoggingLevel level) {
            // Passes any level whose enum value is at least the threshold's.
            if(level >= minimumLevel) {
                _systemLogger(o.ToString());
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void logUnhandledExceptions() {
            // Adds a handler on the current AppDomain that logs each unhandled exception at Fatal.
            // Every call adds another handler, so calling this twice logs each such exception
            // twice.
            AppDomain.CurrentDomain.UnhandledException += (object sender, UnhandledExceptionEventArgs args) => {
                log(args.ExceptionObject == null ? "Unhandled exception: null exception" : args.ExceptionObject.ToString(), LoggingLevel.Fatal);
            };
        }
    }
}
