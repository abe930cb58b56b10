/*
 * Sends a crash report straight to the analytics endpoint's events path over HTTP, on the caller's
 * thread. It skips the shared queue and the off switch that the other analytics services use. It
 * returns quietly when no endpoint is set.
 */
using System;
using System.Net;
using System.Text;

using Newtonsoft.Json;

using jalrofen.app;
using jalrofen.analytics;

namespace jalrofen.services
{
    internal class ExceptionAnalyticsService : BaseAnalyticsService
    {
        public static readonly ExceptionAnalyticsService Current = new ExceptionAnalyticsService();
        public static bool disabled = false;

        /// <summary>
        /// Makes at most two POST attempts and stops at the first HTTP 200 reply.
        /// </summary>
        internal void trySendException(string eventName, excrep eventObject)
        {
            // the crash-report service is the analytics service (the IXSAVO_ANALYTICS_ENDPOINT setting); none: nothing is sent
            var endpoint = Platform.Current?.thirdPartyAnalytics?.endpoint;
            if (string.IsNullOrEmpty(endpoint)) return;

            // the first attempt and one retry
            for (var attempt = 0; attempt < 2; attempt++)
            {
                WebRequest request;

                try
                {
                    // The path is added directly after the endpoint, so the endpoint needs its own
                    // trailing separator. If the request cannot be created, the method returns
                    // without a second attempt.
                    request = WebRequest.Create(endpoint + "stage/events/" + eventName);
                }
                catch (Exception)
                {
                    return;
                }

                request.Method = "POST";
                request.Timeout = 30 * 1000; // timeout the request after 30 seconds
                request.ContentType = "application/json";

                try
                {
                    var postData = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(eventObject));
                    request.ContentLength = postData.Length;

                    using (var stream = request.GetRequestStream())
                        stream.Write(postData, 0, postData.Length);

                    // A non-OK status, a null response or a WebException leads to the second
                    // attempt. Exceptions of other types are not caught here and reach the caller.
                    using (var response = request.GetResponse() as HttpWebResponse)
                    {
                        if (response?.StatusCode == HttpStatusCode.OK)
                            return;
                    }
                }
                catch (WebException)
                {
                }
            }
        }
    }
}
