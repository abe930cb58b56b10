// Stand-in for the usage-analytics and crash-report service (IxtaroAnalyticsClient posts handshake/event/install/license
// messages to it, ExceptionAnalyticsService posts crash reports to stage/events/{name}). It keeps each message it
// receives, in order, and lists them back: GET /analytics/received gives them as a JSON array of {path, body}.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace ixsavo.standins
{
    public class AnalyticsStandIn
    {
        readonly List<received_message> messages = new List<received_message>();

        public List<received_message> received { get { lock (messages) return messages.ToList(); } }

        internal reply answer(string method, string path, byte[] body)
        {
            if (method == "GET" && path == "received")
                return reply.text(200, JsonSerializer.Serialize(received), "application/json");
            if (method != "POST")
                return reply.text(405, "analytics takes POST, or GET received");
            lock (messages) messages.Add(new received_message { path = path, body = Encoding.UTF8.GetString(body) });
            return reply.text(200, "{\"ok\":true}", "application/json");
        }
    }

    public class received_message
    {
        public string path { get; set; }
        public string body { get; set; }
    }
}
