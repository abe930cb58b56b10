using ixsavo.model.solver;

namespace ixsavo.model.matrix {

    /// <summary>
    /// The matrix method's input in raw form: the beam length, EI (one value for the whole beam; further values,
    /// per span, are not supported and must be equal), constraints and loads as given.
    /// </summary>
    internal struct matrix_method_input {
        private double _beamLength;
        private double[] _EI;
        private ConstraintPrimitive[] _rawConstraints;
        private ReactionPrimitive[] _rawReactions;

        /// <summary>
        /// Arrays are reference types, so a copy of this struct still shares EI with the original,
        /// and writing an element shows in both.
        /// </summary>
        public double[] EI { get => _EI; set { _EI = value; } }
        public double beamLength { get => _beamLength; set { _beamLength = value; } }
        public ConstraintPrimitive[] rawConstraints { set { _rawConstraints = value; } }
        public ReactionPrimitive[] rawReactions { set { _rawReactions = value; } }
    }
}
