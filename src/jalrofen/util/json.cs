/*
 * Exposes one shared Newtonsoft.Json serializer built with default settings.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;

namespace jalrofen.util {
    public static class JsonUtils {
        public static readonly JsonSerializer serializer = new JsonSerializer();
    }
}
