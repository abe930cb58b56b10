using jalrofen.config;
using jalrofen.numerics;
using System.Linq;

namespace ixsavo.model.solver {
    /// <summary>
    /// The beam to solve: length, E and I (any consistent units), its constraints and its loads
    /// (sign conventions: see <see cref="ReactionPrimitive"/> and <see cref="ConstraintPrimitive"/>).
    /// </summary>
    internal struct solver_input {
        private ReactionPrimitive[] _reactions;
        private ConstraintPrimitive[] _constraints;
        private double _beamLength;
        private double _E;
        private double _I;

        public solver_input(double beamLength, double E, double I, ConstraintPrimitive[] constraints, ReactionPrimitive[] reactions) {
            _beamLength = beamLength; _E = E; _I = I; _constraints = constraints; _reactions = reactions;
        }

        /// <summary>The loads.</summary>
        public ReactionPrimitive[] reactions { get => _reactions ?? new ReactionPrimitive[0]; set { _reactions = value; } }
        /// <summary>
        /// A null array reads as empty, so a default struct has no loads and no constraints.
        /// </summary>
        public ConstraintPrimitive[] constraints { get => _constraints ?? new ConstraintPrimitive[0]; set { _constraints = value; } }
        public double beamLength { get => _beamLength; set { _beamLength = value; } }
        
        public double E { get => _E; set { _E = value; } }

        public double I { get => _I; set { _I = value; } }
        public double EI => _E * _I;

        /// <summary>Some constraint holds the beam up (rigidly or by a spring of positive constant).</summary>
        public bool hasAnySupports => constraints.Any(c => c != null && (c.restrainsDeflection || (c.isSpring && c.springConstant > 0)));

        /// <summary>
        /// Null entries are skipped. A distributed load counts if either end intensity is non-zero,
        /// for example 0 at one end rising to 5.
        /// </summary>
        public bool hasAnyLoads => reactions.Any(r => r != null && r.Value.value != 0 || (r != null && r.isDistributed && r.ValueB.value != 0));
    }
}
