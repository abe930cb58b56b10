/*
 * An immutable record of a material's properties; BeamAnalysisFile never changes one in place but
 * replaces it with a with copy, starting from a new instance when there is none.
 */
using jalrofen.numerics;

namespace ixsavo.model.design
{
    record material_model
    {
        /// <summary>
        /// applyMaterial fills this from the library record's id, with autoSelected false.
        /// </summary>
        private readonly material_reference? _reference;
        private readonly string _renderHint;
        private readonly value_with_units _elasticModulus;
        /// <summary>
        /// Elastic modulus and weight density are not nullable, so an instance built without them
        /// holds the type's default value.
        /// </summary>
        private readonly value_with_units _weightDensity;
        /// <summary>
        /// The strengths may stay null, for example when the library record gives no extreme fibre
        /// stress.
        /// </summary>
        private readonly value_with_units? _bendingStrength;
        private readonly value_with_units? _negativeBendingStrength;
        /// <summary>
        /// applyMaterial takes the shear yield strength, or the ultimate shear strength when the
        /// record has none.
        /// </summary>
        private readonly value_with_units? _shearStrength;
        private readonly value_with_units? _yieldStrength;
        public material_reference? reference { get => _reference; init { _reference = value; } }
        public string renderHint { get => _renderHint; init { _renderHint = value; } }
        public value_with_units elasticModulus { get => _elasticModulus; init { _elasticModulus = value; } }
        public value_with_units weightDensity { get => _weightDensity; init { _weightDensity = value; } }
        public value_with_units? bendingStrength { get => _bendingStrength; init { _bendingStrength = value; } }
        public value_with_units? negativeBendingStrength { get => _negativeBendingStrength; init { _negativeBendingStrength = value; } }
        public value_with_units? shearStrength { get => _shearStrength; init { _shearStrength = value; } }
        public value_with_units? yieldStrength { get => _yieldStrength; init { _yieldStrength = value; } }
    }
}
