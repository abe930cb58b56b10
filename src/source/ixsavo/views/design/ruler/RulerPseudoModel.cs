/*
 * Holds the ruler's state as a thing on a beam: its position along the beam, the reference
 * position its labels measure from, and the units of its right-side label. The setters store
 * values as given, with no checks. The id is empty and the type is "studMarker".
 */
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.utils;
using ixsavo.model.design.loads;
using ixsavo.view.design.loads;

namespace ixsavo.view.design.ruler
{
    internal class RulerPseudoModel : SinglePointThingOnABeam, IThingOnABeam
    {
        public string id { get; } = "";

        value_with_units _position;
        public value_with_units position
        {
            get { return _position; }
            set
            {
                _position = value;
            }
        }

        public value_with_units displayReferencePosition { get; set; }

        unit_info _rightSideDisplayUnits;
        public unit_info rightSideDisplayUnits
        {
            get { return _rightSideDisplayUnits; }
            set
            {
                _rightSideDisplayUnits = value;
            }
        }

        public string type { get; } = "studMarker";

        /// <summary>Where the ruler stands along the beam, and the point its displayed values are measured from.</summary>
        public (value_with_units position, value_with_units reference) locations() => (position, displayReferencePosition);
    }
}
