/*
 * Performs blocking GET requests and returns the body either as text or as an object of type T
 * deserialized from JSON. Each call creates a request, waits for the response, then reads the
 * response fully and disposes it.
 */
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using System.IO;
using System.Net;

namespace jalrofen.util.net {
    public static partial class SimpleClient {

        public static T get<T>(string url, request_options? opts = null) {
            var req = setup_get  (url);
            var res = requestResponse(req, opts);
            var str = readResponseAsString(res);
            // Uses Newtonsoft's default settings, so JSON property names are matched to T's
            // members without any naming convention.
            return JsonConvert.DeserializeObject<T>(str);
        }

        static string get(string url, request_options? opts = null) {
            var req = setup_get(url);
            var res = requestResponse(req, opts);
            var str = readResponseAsString(res);
            return str;
        }

        static HttpWebRequest setup_get(string url) {
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.AllowAutoRedirect = false;
            req.Method = "GET";
            return req;
        }

        static HttpWebResponse requestResponse(HttpWebRequest req, request_options? opts) {
            // GetResponse throws WebException for error statuses, so failures reach the caller as
            // exceptions instead of responses.
            return (HttpWebResponse)req.GetResponse();
        }

        static string readResponseAsString(HttpWebResponse res) {
            // Disposing the response here means callers get only the string.
            using (res)
            using (var reader = new StreamReader(res.GetResponseStream())) {
                return reader.ReadToEnd();
            }
        }
    }
}
