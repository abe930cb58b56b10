/*
 * Carries one session record as a mutable value type made only of get/set auto-properties, with no
 * methods or validation.
 */
namespace jalrofen.adto
{
    /// <summary>
    /// As a struct it is copied on assignment and when passed by value, so setting a property on a
    /// copy leaves the original unchanged.
    /// </summary>
    public struct session_event
    {
        public int? v { get; set; }
        public string ss { get; set; }
        public string dd { get; set; }
        public string ii { get; set; }
        public string aa { get; set; }
        public string vv { get; set; }
        public string ff { get; set; }
        public bool? test { get; set; }
        public long? session_timestamp { get; set; }
        public long? install_timestamp { get; set; }
        public string product_code { get; set; }
        public string product_version { get; set; }
        public string product_compatibility_version { get; set; }
        /// <summary>
        /// screen_width, screen_height, screen_scale and, further down, device_keyboard are not
        /// nullable, so a default instance holds 0, 0, 0 and false for them rather than null.
        /// </summary>
        public int screen_width { get; set; }
        public int screen_height { get; set; }
        public decimal screen_scale { get; set; }
        public double? client_timezone { get; set; }
        public string system_name { get; set; }
        public string system_version { get; set; }
        public string device_type { get; set; }
        public string device_model { get; set; }
        public string device_brand { get; set; }
        public string device_cpu { get; set; }
        public string device_locale { get; set; }
        public bool device_keyboard { get; set; }
        public string receipt { get; set; }
    }
}
