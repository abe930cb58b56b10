using jalrofen.app;

namespace ixsavo.view.home
{
    // What the screens lay themselves out for: the device they run on.
    static class ViewFrame
    {
        // Whether the device is a phone (narrow screens lay out one column).
        public static bool isCurrentDeviceMobile => Platform.Current?.Device?.type == DeviceType.phone;
    }
}
