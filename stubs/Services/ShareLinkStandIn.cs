// Stand-in for the share-link web app: a design posted to /share/{collection}/ is stored and answered with the link
// it is served back under ({"id": ..., "link": ".../share/{collection}/{id}"}); a GET of that link gives the design
// as it was posted.
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;

namespace ixsavo.standins
{
    public class ShareLinkStandIn
    {
        readonly string root;
        readonly Dictionary<string, reply> stored = new Dictionary<string, reply>();
        int lastId;

        internal ShareLinkStandIn(string root)
        {
            this.root = root;
        }

        internal reply answer(string method, string path, string contentType, byte[] body)
        {
            if (method == "POST")
            {
                var collection = path.Trim('/');
                if (collection.Length == 0 || collection.Contains('/'))
                    return reply.text(400, "post a design to /share/{collection}/");
                var key = collection + "/" + Interlocked.Increment(ref lastId);
                lock (stored) stored[key] = new reply { status = 200, contentType = contentType ?? "application/octet-stream", body = body };
                return reply.text(201, JsonSerializer.Serialize(new { id = key, link = root + key }), "application/json");
            }
            if (method == "GET")
            {
                lock (stored)
                    if (stored.TryGetValue(path.Trim('/'), out var design))
                        return design;
                return reply.text(404, "no design at " + path);
            }
            return reply.text(405, "share takes POST and GET");
        }
    }
}
