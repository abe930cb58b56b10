/*
 * Defines install_event, a struct of settable properties for one install: product code, version
 * and compatibility version, system and device details, an install timestamp and a set of referrer
 * fields. Every value-type property is nullable, so an absent field stays null instead of becoming
 * zero or false.
 */
using Newtonsoft.Json;

namespace jalrofen.adto
{
    public struct install_event
    {
        public int? v { get; set; }
        public bool? test { get; set; }
        public string ss { get; set; }
        public string ii { get; set; }
        public string vv { get; set; }
        public long? install_timestamp { get; set; }
        public string product_code { get; set; }
        public string product_version { get; set; }
        public string product_compatibility_version { get; set; }
        public string system_name { get; set; }
        public string system_version { get; set; }
        public string device_type { get; set; }
        public string device_model { get; set; }
        public string device_brand { get; set; }
        public string device_cpu { get; set; }
        public string referrer_params { get; set; }
        public string referrer_source { get; set; }
        public string referrer_medium { get; set; }
        public string referrer_campaign { get; set; }
        public string referrer_content { get; set; }
        public string referrer_session_id { get; set; }
        public string referrer_install_id { get; set; }
        public string referrer_vendor_id { get; set; }
    }
}
