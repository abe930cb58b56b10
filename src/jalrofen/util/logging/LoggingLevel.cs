namespace jalrofen.util.logging {
    /// <summary>
    /// How severe a log entry is; a logger writes the entries at or above its minimum level.
    /// </summary>
    enum LoggingLevel {
        /// <summary>
        /// Order matters because levels compare by value, with Debug lowest.
        /// </summary>
        Debug,
        Info,
        Warn,
        Error,
        Fatal,
        // The name the timers give Debug.
        DEBUG = Debug,
    }
}
