/*
 * Stores a mutable interval along the beam. No constructor or setter checks that left is at most
 * right, and the parameterless constructor leaves both ends at 0.
 */
namespace ixsavo.model.solver {

    /// <summary>An interval [left, right] along the beam.</summary>
    internal class Range {
        private double _left;
        private double _right;

        public Range() { }
        public Range(double left, double right) { _left = left; _right = right; }
        public double left { get => _left; set { _left = value; } }
        public double right { get => _right; set { _right = value; } }
        public override string ToString() => $"[{_left}, {_right}]";
    }
}
