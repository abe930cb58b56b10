using jalrofen.numerics;

namespace ixsavo.model.design
{
    record material_model
    {
        private readonly material_reference? _reference;
        private readonly string _renderHint;
        private readonly value_with_units _elasticModulus;
        private readonly value_with_units _weightDensity;
        private readonly value_with_units? _bendingStrength;
        private readonly value_with_units? _negativeBendingStrength;
        private readonly value_with_units? _shearStrength;
        private readonly value_with_units? _yieldStrength;
        public material_reference? reference { init { _reference = value; } }
        public string renderHint { init { _renderHint = value; } }
        public value_with_units elasticModulus { init { _elasticModulus = value; } }
        public value_with_units weightDensity { init { _weightDensity = value; } }
        public value_with_units? bendingStrength { init { _bendingStrength = value; } }
        public value_with_units? negativeBendingStrength { init { _negativeBendingStrength = value; } }
        public value_with_units? shearStrength { init { _shearStrength = value; } }
        public value_with_units? yieldStrength { init { _yieldStrength = value; } }
    }
}
