using ixsavo.model.solver;
using static ixsavo.model.design.BeamModel;

namespace ixsavo.model.matrix {

    internal struct matrix_method_input {
        private double _beamLength;
        private double[] _EI;
        private ConstraintPrimitive[] _rawConstraints;
        private ReactionPrimitive[] _rawReactions;

        public double[] EI { set { _EI = value; } }
        public double beamLength { set { _beamLength = value; } }
        public ConstraintPrimitive[] rawConstraints { set { _rawConstraints = value; } }
        public ReactionPrimitive[] rawReactions { set { _rawReactions = value; } }
    }
}
