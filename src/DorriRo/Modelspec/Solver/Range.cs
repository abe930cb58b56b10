namespace ixsavo.model.solver {

    internal class Range {
        private double _left;
        private double _right;

        public Range() { }
        public double left { set { _left = value; } }
        public double right { set { _right = value; } }
    }
}
