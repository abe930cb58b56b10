using jalrofen.config;
using jalrofen.numerics;

namespace ixsavo.model.solver {
    internal struct solver_input {
        private ReactionPrimitive[] _reactions;
        private ConstraintPrimitive[] _constraints;
        private double _beamLength;
        private double _E;
        private double _I;

        public ReactionPrimitive[] reactions { set { _reactions = value; } }
        public ConstraintPrimitive[] constraints { set { _constraints = value; } }
        public double beamLength { set { _beamLength = value; } }
        
        public double E { set { _E = value; } }

        public double I { set { _I = value; } }
        public double EI => _E * _I;

        public bool hasAnySupports => _constraints.Length > 0;

        public bool hasAnyLoads => _reactions.Length > 0;
    }
}
