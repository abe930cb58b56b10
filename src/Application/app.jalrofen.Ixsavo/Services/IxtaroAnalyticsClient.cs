using System.Net.Http;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

using jalrofen.app;
using jalrofen.utils;
using jalrofen.adto;

namespace jalrofen.services
{
    internal class IxtaroAnalyticsClient
    {
        const int API_VERSION = 6;
        /// <summary>
        /// Static and raised with Interlocked, so message numbers are unique across threads and all
        /// clients; the first is 1.
        /// </summary>
        static int eventCount = 0;

        string vv => "2.0";

        string platformCode => "1";

        static bool isTestDevice => false;

        /// <summary>
        /// One HttpClient for every instance, reused for each post.
        /// </summary>
        static readonly HttpClient http = new HttpClient();

        // The context a message is sent with: the user's install, session and language (not the app state the context reaches).
        static object contextOf(user_context? c) => c is user_context u ? new { u.installId, u.installIdBase64, u.sessionId, u.userIp, u.language } : null;

        public void sendHandshake(user_context? userContext)
        {
            send("handshake", new { context = contextOf(userContext) });
        }

        public void sendEvent(object eventObject, string eventName, user_context? userContext)
        {
            send("event", new { name = eventName, data = eventObject, context = contextOf(userContext) });
        }

        public void sendInstall(install_event install)
        {
            send("install", install);
        }

        public void sendLicense(license_event license)
        {
            send("license", license);
        }

        /// <summary>
        /// Posts one numbered message to the analytics service (the platform's analytics endpoint), if one is set.
        /// </summary>
        void send(string kind, object body)
        {
            var endpoint = Platform.Current?.thirdPartyAnalytics?.endpoint;
            if (string.IsNullOrEmpty(endpoint)) return;
            // For example {v:6, vv:"2.0", p:"1", test:false, n:1, body}.
            var message = new { v = API_VERSION, vv, p = platformCode, test = isTestDevice, n = Interlocked.Increment(ref eventCount), body };
            var content = new StringContent(JsonConvert.SerializeObject(message), Encoding.UTF8, "application/json");
            // Blocks until the post ends; the status is never read, failures are dropped, and
            // nothing is retried.
            try { http.PostAsync(endpoint + kind, content).Wait(); } catch (System.AggregateException) { }
        }
    }
}
