using System;

namespace jalrofen.core
{
    /// <summary>
    /// Helpers the Mac glue imports statically.
    /// </summary>
    internal static class util
    {
        /// <summary>
        /// The URL in its canonical form (scheme and host in lower case, spaces escaped), or the text trimmed
        /// when it is no absolute URL.
        /// </summary>
        public static string normalized(string url)
        {
            // Null stays null, because Uri.TryCreate fails on it and the trimmed value is
            // returned. Relative or malformed text comes back only trimmed.
            var trimmed = url == null ? null : url.Trim();
            return Uri.TryCreate(trimmed, UriKind.Absolute, out var uri) ? uri.AbsoluteUri : trimmed;
        }
    }
}
