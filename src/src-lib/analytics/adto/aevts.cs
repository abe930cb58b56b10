/*
 * Defines analytics_event, a struct of settable properties describing one analytics event. It
 * includes product name and version, an untyped ob payload, a nullable tst flag and mutable device
 * attributes.
 */
using Newtonsoft.Json;

namespace jalrofen.adto
{
    public struct analytics_event
    {
        public int v { get; set; }
        public string id { get; set; }
        public string productName { get; set; }
        public string productVersion { get; set; }
        public string nm { get; set; }
        public string ii { get; set; }
        public string ss { get; set; }
        public int sq { get; set; }
        public long tm { get; set; }
        public object ob { get; set; }
        public bool? tst { get; set; }
        public mutable_device_attributes device { get; set; }
    }
}
