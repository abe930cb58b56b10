using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace beamer
{
    static class DefaultSectionDatabase
    {
        /// <summary>A database's name: its file's name without folder, .gz and extension.</summary>
        public static string get_database_backup_name_from_file_name(string file) =>
            Path.GetFileNameWithoutExtension(file.EndsWith(".gz") ? file.Substring(0, file.Length - 3) : file);
    }
}
