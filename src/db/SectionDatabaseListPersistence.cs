using System.Collections.Generic;
using System.IO;
using System.Linq;
using jalrofen.app;
using jalrofen.app.preferences;

namespace beamer
{
    /// <summary>The section databases (table files) the library knows and which of them the search uses (the visible ones).</summary>
    class section_database_list
    {
        public List<string> files = new List<string>();
        public List<bool> visible = new List<bool>();

        public string[] get_files_uris(bool includeHidden) => files.Where((f, i) => includeHidden || visible[i]).ToArray();

        /// <summary>The database the library shows first: the first visible one.</summary>
        public string get_selected_file_uri() => get_files_uris(false).FirstOrDefault() ?? "";

        public bool[] get_visibilities() => visible.ToArray();

        /// <summary>The index of the database given by its file or its name.</summary>
        public int get_file_index(string fileOrName) =>
            files.FindIndex(f => f == fileOrName || DefaultSectionDatabase.get_database_backup_name_from_file_name(f) == fileOrName);

        public bool is_visible(int index) => visible[index];

        public void set_visibility(int index, bool value) => visible[index] = value;

        /// <summary>Adds a database, visible, unless it is listed.</summary>
        public bool add(string file)
        {
            if (files.Contains(file)) return false;
            files.Add(file);
            visible.Add(true);
            return true;
        }
    }

    /// <summary>Reads and writes the list of section databases in the user's preferences.</summary>
    static class SectionDatabaseListPersistence
    {
        public static section_database_list load_from(app_preference preference)
        {
            var list = new section_database_list();
            var stored = preference.load();
            if (!string.IsNullOrEmpty(stored))
                foreach (var entry in Newtonsoft.Json.Linq.JArray.Parse(stored))
                {
                    list.files.Add((string)entry["file"]);
                    list.visible.Add((bool)entry["visible"]);
                }
            foreach (var file in db.SectionSearchService.defaultResourceFiles)
                list.add(file);
            return list;
        }

        public static void persist_database_list(section_database_list list, app_preference preference) =>
            preference.store(new Newtonsoft.Json.Linq.JArray(list.files.Select((f, i) => new Newtonsoft.Json.Linq.JObject { ["file"] = f, ["visible"] = list.visible[i] })).ToString(Newtonsoft.Json.Formatting.None));

        /// <summary>The tables the section search loads: the visible databases.</summary>
        public static string[] visible_files => load_from(appPreferences.league_section_database_preferences).get_files_uris(false);
    }

    static class DefaultSectionDatabase
    {
        /// <summary>A database's name: its file's name without folder, .gz and extension.</summary>
        public static string get_database_backup_name_from_file_name(string file) =>
            Path.GetFileNameWithoutExtension(file.EndsWith(".gz") ? file.Substring(0, file.Length - 3) : file);
    }
}

namespace jalrofen.app.preferences
{
    /// <summary>A preference of the program kept in the settings store under its key.</summary>
    class app_preference
    {
        readonly string key;
        public app_preference(string key) { this.key = key; }
        public string load() => Platform.Current?.IS?.LoadString(key);
        public void store(string value) => Platform.Current?.IS?.StoreString(key, value);
    }

    /// <summary>Which section databases are visible, read from the database list.</summary>
    class database_visibility_preference
    {
        readonly app_preference list;
        public database_visibility_preference(app_preference list) { this.list = list; }
        public database_visibilities get_prop() => new database_visibilities(global::beamer.SectionDatabaseListPersistence.load_from(list));
    }

    class database_visibilities
    {
        readonly global::beamer.section_database_list list;
        public database_visibilities(global::beamer.section_database_list list) { this.list = list; }
        public bool is_selected(string name) { var i = list.get_file_index(name); return i >= 0 && list.is_visible(i); }
    }

    static class appPreferences
    {
        public static readonly app_preference league_section_database_preferences = new app_preference("league_section_databases");
        public static readonly database_visibility_preference league_section_database_visibility_preferences = new database_visibility_preference(league_section_database_preferences);
        /// <summary>The user's units.</summary>
        public static Dictionary<string, jalrofen.numerics.unit_info> units_preferences => default(user_context).units.dataRef;
    }
}
