using Newtonsoft.Json;

using jalrofen.app;
using jalrofen.utils;
using jalrofen.adto;

namespace jalrofen.services
{
    internal class IxtaroAnalyticsClient
    {
        const int API_VERSION = 6;
        static int eventCount = 0;

        string vv => "2.0";

        string platformCode => "1";

        static bool isTestDevice => false;
    }
}
