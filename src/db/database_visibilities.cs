/*
 * Answers whether a named section database is visible in a given list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace jalrofen.app.preferences
{
    class database_visibilities
    {
        readonly global::beamer.section_database_list list;
        public database_visibilities(global::beamer.section_database_list list) { this.list = list; }
        /// <summary>
        /// A name that is not found gives index −1 and so false, without reading the list.
        /// </summary>
        public bool is_selected(string name) { var i = list.get_file_index(name); return i >= 0 && list.is_visible(i); }
    }
}
