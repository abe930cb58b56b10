/*
 * Defines inbound_link_event: a string p and a string-to-string dictionary q.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace jalrofen.adto
{
    public struct inbound_link_event
    {
        public string p { get; set; }
        public Dictionary<string, string> q { get; set; }
    }
}
