using System;
using System.Collections.Generic;
using System.Linq;
using ixsavo.local_store;
using ixsavo.model;
using jalrofen.app;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace jalrofen.system.data
{
    // Reads and writes the documents of the local store as JSON.
    static class PersistenceLayer
    {
        // The folder of the stores: {appData}/{bucket}, set when the persistence service is configured.
        public static string directory;

        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
        };

        public static LocalStore getStore(string name) => new LocalStore($"{directory}/{name}");

        public static string Serialize(object obj) => JsonConvert.SerializeObject(obj, settings);

        public static object Deserialize(string data, Type type)
        {
            return JsonConvert.DeserializeObject(data, type.IsInterface ? typeof(jalrofen.core.app.AppPersistenceService.LegacyDeletableObject) : type, settings);
        }

        public static T Deserialize<T>(string data) where T : class => (T)Deserialize(data, typeof(T));

        // The head stored under the key ("collection/id"); null when there is none.
        public static PersistedModel GetObjectById(user_context context, Type type, string id)
        {
            string data = getStore(jalrofen.core.app.AppPersistenceService.headStore).get(id);
            return data == null ? null : (PersistedModel)Deserialize(data, type);
        }

        // The heads, in every collection, whose field has the value.
        public static IEnumerable<object> GetAllObjects(user_context context, Type type, string field, object value)
        {
            LocalStore store = getStore(jalrofen.core.app.AppPersistenceService.headStore);
            JToken expected = JToken.FromObject(value);
            return store.folders("")
                .SelectMany(collection => store.files(collection))
                .Select(file => store.get($"{file.Directory.Name}/{file.Name}"))
                .Where(data => JToken.DeepEquals(JObject.Parse(data)[field], expected))
                .Select(data => Deserialize(data, type))
                .ToList();
        }
    }
}
