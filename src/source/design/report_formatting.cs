using System;
using System.Collections.Generic;
using jalrofen.numerics;

namespace ixsavo.model.design
{
    struct report_formatting
    {
        private Dictionary<String, unit_info> _units;
        private string _notation;
        private int? _significantFigures;
        private bool? _flipMomentDiagram;
        public Dictionary<String, unit_info> units { set { _units = value; } }
        public string notation { set { _notation = value; } }
        public int? significantFigures { set { _significantFigures = value; } }
        public bool? flipMomentDiagram { set { _flipMomentDiagram = value; } }
    }
}
