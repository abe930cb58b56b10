using System.Collections.Generic;

namespace ixsavo.model
{
    /// <summary>A read-only view of a map: the models an edit of the persistence service has loaded, by id.</summary>
    class MapView<K, V>
    {
        readonly IDictionary<K, V> map;

        public MapView(IDictionary<K, V> map) { this.map = map; }
    }
}
