/*
 * A mutable struct, so BeamAnalysisFile's write methods copy it, change the copy and assign it
 * back, or the change would be lost.
 */
using System;
using System.Collections.Generic;
using jalrofen.numerics;

namespace ixsavo.model.design
{
    struct report_formatting
    {
        /// <summary>
        /// A null field here is one that a write method fills even when replace is false.
        /// </summary>
        private Dictionary<String, unit_info> _units;
        private string _notation;
        /// <summary>
        /// Written together with the notation by write_notation.
        /// </summary>
        private int? _significantFigures;
        private bool? _flipMomentDiagram;
        public Dictionary<String, unit_info> units { get { return _units; } set { _units = value; } }
        public string notation { get { return _notation; } set { _notation = value; } }
        public int? significantFigures { get { return _significantFigures; } set { _significantFigures = value; } }
        public bool? flipMomentDiagram { get { return _flipMomentDiagram; } set { _flipMomentDiagram = value; } }
    }
}
