namespace ixsavo.model.solver {

    internal class ConstraintPrimitive {
        private string _constraintId;
        private int _subProblemIndex;
        private double _Location;
        private double _SettlementDelta;
        private double _springConstant;
        private double? _reduction;

        public ConstraintPrimitive() { }
        public string constraintId { set { _constraintId = value; } }
        public string ConstraintType = "simple_support";
        public int subProblemIndex { set { _subProblemIndex = value; } }
        public double Location { set { _Location = value; } }
        public double SettlementDelta { set { _SettlementDelta = value; } }
        public double springConstant { set { _springConstant = value; } }
        public double? reduction { set { _reduction = value; } }
    }
}
