/*
 * Defines struct gl, which has one nullable long property, x, that stays null when unset.
 */
using Newtonsoft.Json;

namespace jalrofen.adto
{
    public struct gl
    {
        public long? x { get; set; }
    }
}
