using jalrofen.app;

namespace ixsavo.view.Belvotor
{
    // What the beam view asks of the running app: the device it runs on.
    internal class PluginRoot
    {
        public static readonly PluginRoot shared = new PluginRoot();

        public jalrofen.adto.hardware_analytics_attributes deviceProperties => Platform.Current.Device.analyticsAttributes;
    }
}
