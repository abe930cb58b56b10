/*
 * Holds shared YamlDotNet serializers and deserializers, each fixed to one naming convention, and
 * writes objects to YAML files. Property names map through the chosen convention, so YAML written
 * with PascalCase keys does not match the camelCase or hyphenated readers.
 */
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;
using System.IO;
using System.Runtime.CompilerServices;

namespace jalrofen.util {
    public static class YamlUtils {

        /// <summary>
        /// Writes PascalCase keys and keeps properties that hold default values instead of leaving
        /// them out.
        /// </summary>
        public static readonly ISerializer serializer = new SerializerBuilder()
            .WithNamingConvention(PascalCaseNamingConvention.Instance)
            .ConfigureDefaultValuesHandling(DefaultValuesHandling.Preserve)
            .Build();
        /// <summary>
        /// Reads camelCase keys and skips keys that match no property.
        /// </summary>
        public static IDeserializer deserializer = new DeserializerBuilder()
            .WithNamingConvention(CamelCaseNamingConvention.Instance)
            .IgnoreUnmatchedProperties()
            .Build();
        /// <summary>
        /// Unlike the camelCase reader, this one fails deserialization on unknown keys.
        /// </summary>
        static readonly IDeserializer configFileDeserializer = new DeserializerBuilder()
            .WithNamingConvention(PascalCaseNamingConvention.Instance)
            .Build();
        public static readonly IDeserializer hyphenatedDeserializer = new DeserializerBuilder()
            .WithNamingConvention(HyphenatedNamingConvention.Instance)
            .Build();
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void writeObject<T>(string path, T o, bool createDirectoryIfNeeded = true) {
            var yaml = serializer.Serialize(o);
            path = Path.GetFullPath(path);
            if (createDirectoryIfNeeded) {
                FileSystem.ensurePath(Path.GetDirectoryName(path));
            }
            File.WriteAllText(path, yaml);
        }
    }
}
