namespace jalrofen.util.logging {
    /// <summary>
    /// Log lines with the tags that say what they are about, through the app's logger.
    /// </summary>
    static class TraceLogging {
        public static void log(LoggingLevel level, string message, string[] tags) {
            Logger.log($"[{string.Join(",", tags)}] {message}", level);
        }

        public static void trace(string message, string[] tags) => log(LoggingLevel.Debug, message, tags);

        public static void warning(string message, string[] tags) => log(LoggingLevel.Warn, message, tags);
    }
}
