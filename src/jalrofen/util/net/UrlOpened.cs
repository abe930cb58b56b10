namespace jalrofen.util.net {
    /// <summary>
    /// A request as a log line names it.
    /// </summary>
    static class UrlOpened {
        /// <summary>
        /// The method comes first, then the URL, with one space between: ("/a", "GET") gives "GET
        /// /a".
        /// </summary>
        public static string propertiesAsString(string url, string method) {
            return method + " " + url;
        }
    }
}
