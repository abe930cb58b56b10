using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace jalrofen.app.preferences
{
    /// <summary>Which section databases are visible, read from the database list.</summary>
    class database_visibility_preference
    {
        readonly app_preference list;
        public database_visibility_preference(app_preference list) { this.list = list; }
        public database_visibilities get_prop() => new database_visibilities(global::beamer.SectionDatabaseListPersistence.load_from(list));
    }
}
