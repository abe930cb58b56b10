/*
 * Links a material to its library record by id and records whether it was chosen automatically;
 * applyMaterial sets this to false.
 */
using System;

namespace ixsavo.model.design
{
    struct material_reference
    {
        private string _id;
        private string _nameKey;
        private bool? _autoSelected;
        public string id { get { return _id; } set { _id = value; } }
        [Obsolete]
        public string nameKey { get { return _nameKey; } set { _nameKey = value; } }
        public bool? autoSelected { get { return _autoSelected; } set { _autoSelected = value; } }
    }
}
