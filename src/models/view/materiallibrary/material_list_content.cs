using System;
using System.Collections.Generic;
using System.Linq;
using beamer.material;
using beamer.model.material;

namespace ixsavo.view.materiallibrary
{
    /// <summary>The material list's rows, grouped by section (category and country), and where each section starts in the list.</summary>
    class material_list_content
    {
        /// <summary>The height of a row and of a section's header.</summary>
        public const double rowHeight = 44, headerHeight = 28;

        readonly Dictionary<(string, string), (string firstKey, double top)> sectionTops = new Dictionary<(string, string), (string, double)>();

        /// <summary>The rows of the records, a section's rows together, in the order the sections first appear; each row keyed by its record's id.</summary>
        public ValueTuple<(string, string), string, material_db_record>[] fill(material_db_record[] records)
        {
            sectionTops.Clear();
            var rows = new List<ValueTuple<(string, string), string, material_db_record>>();
            double y = 0;
            foreach (var section in records.GroupBy(r => MaterialService.sectionOf(r)))
            {
                sectionTops[section.Key] = (section.First().id, y);
                y += headerHeight;
                foreach (var r in section)
                {
                    rows.Add((section.Key, r.id, r));
                    y += rowHeight;
                }
            }
            return rows.ToArray();
        }

        /// <summary>The section, its first row's key and where its header starts; null for a section the list does not show.</summary>
        public Tuple<(string, string), string, double> getPosition((string, string)? section)
        {
            if (section is not { } s || !sectionTops.TryGetValue(s, out var start))
                return null;
            return Tuple.Create(s, start.firstKey, start.top);
        }
    }
}
