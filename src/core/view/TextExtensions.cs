using System.Collections.Generic;

namespace jalrofen.apps.diagnostics {
    static class TextExtensions {
        /// <summary>The texts one after another, with the separator between them.</summary>
        public static string collate(this IEnumerable<string> texts, string separator) => string.Join(separator, texts);
    }
}
