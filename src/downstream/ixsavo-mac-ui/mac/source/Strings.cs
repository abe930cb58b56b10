namespace ixsavo.osx.view
{
    static class Strings
    {
        /// <summary>The help page of the web app host that the configurations name.</summary>
        public const string HELP_URL = "https://next-app.example/help";
    }
}
