/*
 * Defines class l: two string properties, d and s, and an int c.
 */
using Newtonsoft.Json;

namespace jalrofen.adto
{
    public class l
    {
        public string d { get; set; }
        public string s { get; set; }
        public int c { get; set; }
    }
}
