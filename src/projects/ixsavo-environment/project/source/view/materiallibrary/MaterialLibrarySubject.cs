using System;
using System.Collections.Generic;
using beamer.material;
using beamer.model.material;

namespace ixsavo.view.materiallibrary
{
    /// <summary>The material library's state: the search filter and the records it finds; tells its listeners when they change.</summary>
    internal class MaterialLibrarySubject
    {
        readonly List<Action> listeners = new List<Action>();
        string filter_ = "";
        material_db_record[] results_;

        public material_db_record[] results => results_ ??= MaterialService.search(filter_);

        public void setFilter(string filter)
        {
            filter_ = filter ?? "";
            results_ = MaterialService.search(filter_);
            foreach (var l in listeners.ToArray()) l();
        }

        public void addChangeListener(Action listener) => listeners.Add(listener);

        public void removeListener(Action listener) => listeners.Remove(listener);
    }
}
