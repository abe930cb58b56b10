/*
 * Defines insref, a class holding one string property, referrerParams.
 */
using Newtonsoft.Json;

namespace jalrofen.adto
{
    public class insref
    {
        public string referrerParams { get; set; }
    }
}
