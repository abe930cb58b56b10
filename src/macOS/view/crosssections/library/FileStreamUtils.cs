using System.Reflection;

namespace jalrofen.app
{
    /// <summary>The program's name and version, as stored files and settings keys name them.</summary>
    static class FileStreamUtils
    {
        public static string ApplicationName => Assembly.GetEntryAssembly()?.GetName().Name ?? "Ixsavo";

        public static string ApplicationVersion => Platform.Current?.productVersion ?? Assembly.GetEntryAssembly()?.GetName().Version?.ToString() ?? "0";
    }
}
