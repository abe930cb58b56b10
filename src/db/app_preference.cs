using System.Collections.Generic;
using System.IO;
using System.Linq;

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
}
