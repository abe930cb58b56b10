using System;
using System.Collections;
using System.Collections.Generic;

namespace ixsavo.view.home
{
    // The ids of the designs selected on the home screen's list; onValueChanged runs when they change.
    class SelectedIds : IEnumerable<string>
    {
        string[] ids = new string[0];

        public Action onValueChanged;

        public int Length => ids.Length;

        public void set(string[] value, bool notify = true)
        {
            ids = value;
            if (notify) onValueChanged?.Invoke();
        }

        public IEnumerator<string> GetEnumerator() => ((IEnumerable<string>)ids).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
