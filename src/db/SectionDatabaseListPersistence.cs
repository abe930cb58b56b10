/*
 * Loads the section database list from a preference that holds a JSON array of file and visibility
 * pairs, then adds the default resource files. Writes the list back in the same shape.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using jalrofen.app;
using jalrofen.app.preferences;

namespace beamer
{
    /// <summary>Reads and writes the list of section databases in the user's preferences.</summary>
    static class SectionDatabaseListPersistence
    {
        public static section_database_list load_from(app_preference preference)
        {
            var list = new section_database_list();
            var stored = preference.load();
            // A missing or empty preference gives just the defaults.
            if (!string.IsNullOrEmpty(stored))
                foreach (var entry in Newtonsoft.Json.Linq.JArray.Parse(stored))
                {
                    list.files.Add((string)entry["file"]);
                    list.visible.Add((bool)entry["visible"]);
                }
            // Defaults come after the stored entries, and add skips files already listed, so a
            // default stored as hidden stays hidden.
            foreach (var file in db.SectionSearchService.defaultResourceFiles)
                list.add(file);
            return list;
        }

        public static void persist_database_list(section_database_list list, app_preference preference) =>
            preference.store(new Newtonsoft.Json.Linq.JArray(list.files.Select((f, i) => new Newtonsoft.Json.Linq.JObject { ["file"] = f, ["visible"] = list.visible[i] })).ToString(Newtonsoft.Json.Formatting.None));
    }
}
