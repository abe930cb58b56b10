/*
 * Material strengths found by a lookup, each nullable for when none was found. Yield, ultimate
 * tension and both extreme fiber stresses pair their value with a bool; the others are a bare
 * value with units.
 */
using operations.common.materials;
using jalrofen.numerics;

namespace ixsavo.crosssection
{
    struct material_strength_db_lookup
    {
        public (value_with_units, bool)? yieldStrength { get; set; }
        public value_with_units? yieldStrengthShear { get; set; }
        public (value_with_units, bool)? ultimateStrengthTension { get; set; }
        public value_with_units? ultimateStrengthCompression { get; set; }
        public value_with_units? ultimateStrengthShear { get; set; }
        public (value_with_units, bool)? extremeFiberStress { get; set; }
        public (value_with_units, bool)? extremeFiberStressNegativeBending { get; set; }
    }
}
