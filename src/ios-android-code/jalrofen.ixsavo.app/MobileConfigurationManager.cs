using ixtaro.ixsavo.view.app;

namespace jalrofen.ixsavo.app
{
    /// <summary>
    /// Holds the configurations the app was started with.
    /// </summary>
    class MobileConfigurationManager
    {
        public SHConfigurations configs { get; }

        public MobileConfigurationManager(SHConfigurations configs)
        {
            this.configs = configs;
        }
    }
}
