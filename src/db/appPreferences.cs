/*
 * Holds the shared preference objects. The visibility preference reads the same stored list as the
 * database list preference, so the two always agree.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace jalrofen.app.preferences
{
    static class appPreferences
    {
        public static readonly app_preference league_section_database_preferences = new app_preference("league_section_databases");
        public static readonly database_visibility_preference league_section_database_visibility_preferences = new database_visibility_preference(league_section_database_preferences);
        /// <summary>The user's units.</summary>
        public static Dictionary<string, jalrofen.numerics.unit_info> units_preferences => default(user_context).units.dataRef;
    }
}
