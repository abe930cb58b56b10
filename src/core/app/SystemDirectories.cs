using jalrofen.app;

namespace dc.io.support
{
    static class SystemDirectories
    {
        // The platform's folder for the application's data.
        public static string documentsDirectory() => Platform.Current.configuration.appDataPath;
    }
}
