/*
 * Sends HTTP requests with HttpWebRequest and returns the raw response. The GET, DELETE, POST and
 * PUT wrappers all call requestAsync with throwing enabled. That method builds the request, writes
 * an optional body and then awaits the response. The caller receives the open HttpWebResponse and
 * must read and dispose it.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Net;
using System.Threading.Tasks;
using System.Text;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace jalrofen.util.net {
    public static class AsyncClient {

        public static async Task<HttpWebResponse> getAsync(string url, request_options? opts = null) {
            return await requestAsync(url, "GET", null, true, opts);
        }

        public static async Task<HttpWebResponse> deleteAsync(string url, request_options? opts = null) {
            return await requestAsync(url, "DELETE", null, true, opts);
        }
        public static async Task<HttpWebResponse> postAsync(string url,object payload, request_options? opts = null) {
            return await requestAsync(url, "POST", payload, true, opts);
        }
        public static async Task<HttpWebResponse> putAsync(string url, object payload, request_options? opts = null) {
            return await requestAsync(url, "PUT", payload, true, opts);
        }

        public static async Task<HttpWebResponse> requestAsync(string url, string method, object payload = null, bool throwException = true, request_options? opts = null) {
            var req = (HttpWebRequest)WebRequest.Create(url);
            // Redirects are not followed automatically.
            req.AllowAutoRedirect = false;
            req.Method = method;
            req.Headers.Add("Accept-Encoding: gzip, deflate");
            // A string is sent as UTF-8 plain text, and any other object is serialized with
            // Newtonsoft.Json and sent as application/json. A null payload sends no body, as with
            // GET and DELETE.
            if (payload != null) {
                byte[] arr;
                if (payload is string) {
                    arr = Encoding.UTF8.GetBytes((string)payload);
                    req.ContentType = "text/plain";
                } else {
                    arr = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(payload));
                    req.ContentType = "application/json";
                }
                // The length is set before the request stream is opened so that the header matches
                // the bytes written next.
                req.ContentLength = arr.Length;
                var stream = await req.GetRequestStreamAsync();
                await stream.WriteAsync(arr, 0, arr.Length);
                stream.Flush();
                stream.Close();
            }

            var task = getResponseAsync(req);
            // With throwing off, only failures while awaiting the response are caught, such as the
            // WebException GetResponseAsync raises for an error status. Such a failure goes to
            // debug output with the URL and method, and the caller gets null. Errors while writing
            // the body still propagate.
            if (throwException)
                return await task;
            else {
                try {
                    return await task;
                } catch (Exception e) {
                    Debug.WriteLine(UrlOpened.propertiesAsString(url, req.Method) + "\n" + e.ToString());
                }
                return null;
            }
        }

        static async Task<HttpWebResponse> getResponseAsync(HttpWebRequest req) {
            var res = await req.GetResponseAsync();
            return (HttpWebResponse)res;
        }

        /// <summary>
        /// Copies a stream into a byte array in 65535-byte chunks until a read returns zero at the
        /// end of the stream.
        /// </summary>
        static async Task<byte[]> toBytesAsync(this Stream source) {
            var count = 0;
            var ms = new MemoryStream();
            var buffer = new byte[65535];
            while ((count = await source.ReadAsync(buffer, 0, buffer.Length)) != 0) {
                ms.Write(buffer, 0, count);
            }
            var arr = ms.ToArray();
            ms.Close();
            return arr;
        }
    }
}
