/*
 * Defines actvt, a plain data class carrying one string property, nm.
 */
using Newtonsoft.Json;

namespace jalrofen.adto
{
    public class actvt
    {
        public string nm { get; set; }
    }
}
