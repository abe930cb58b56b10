using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace jalrofen.util.net {
    public static partial class SimpleClient {

        public static T get<T>(string url, request_options? opts = null) {
            var req = setup_get  (url);
            var res = requestResponse(req, opts);
            var str = readResponseAsString(res);
            return JsonConvert.DeserializeObject<T>(str);
        }

        static string get(string url, request_options? opts = null) {
            var req = setup_get(url);
            var res = requestResponse(req, opts);
            var str = readResponseAsString(res);
            return str;
        }
    }
}
