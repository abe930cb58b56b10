using System.Collections.Generic;
using System.IO;
using System.Linq;
using jalrofen.app;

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
}
