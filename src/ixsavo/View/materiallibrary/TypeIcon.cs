using System;
using System.Collections.Generic;
using System.Linq;

namespace ixsavo.crosssection.library
{
    /// <summary>The icon (its description) a category of sections is shown with.</summary>
    class TypeIcon
    {
        public string description;

        /// <summary>The category's name as the user reads it ("c_channel": "C channel").</summary>
        public TypeIcon iconForCategoryName(string category)
        {
            var words = (category ?? "").Replace('_', ' ');
            return new TypeIcon { description = words.Length == 0 ? words : char.ToUpperInvariant(words[0]) + words.Substring(1) };
        }
    }
}
