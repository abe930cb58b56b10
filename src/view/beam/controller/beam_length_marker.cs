/*
 * Holds the value with units that a ThingOnABeamViewObject's beam field carries.
 */
using jalrofen.numerics;

namespace ixsavo.view.beam.controller
{
    internal class beam_length_marker
    {
        public value_with_units value;
    }
}
