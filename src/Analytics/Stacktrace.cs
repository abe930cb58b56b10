using System;
using System.Linq;

namespace jalrofen.analytics
{
    /// <summary>
    /// An exception's stack trace as a report carries it: its frames one a line, inner exceptions after it.
    /// </summary>
    static class Stacktrace
    {
        public static string pretty(Exception e)
        {
            var frames = (e.StackTrace ?? "").Split('\n').Select(line => line.Trim()).Where(line => line.Length > 0);
            var text = e.GetType().FullName + ": " + e.Message + "\n" + string.Join("\n", frames);
            return e.InnerException == null ? text : text + "\n--- inner ---\n" + pretty(e.InnerException);
        }
    }
}
