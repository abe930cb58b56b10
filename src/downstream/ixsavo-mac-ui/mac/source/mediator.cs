using jalrofen.app;

namespace ixsavo.app.mediator
{
    /// <summary>Hands the window's requests on to the platform's UI framework.</summary>
    static class mediator
    {
        public static void openUrl(string url)
        {
            Platform.Current.UIFramework.openUrl(url);
        }
    }
}
