using System.Collections.Generic;
using jalrofen.numerics;

namespace ixsavo.model.equations
{
    /// <summary>
    /// One range [left, right] of a span over which no load starts, stops or stands: its equations term by term
    /// (the span's left end force and moment, its starting slope and deflection, each load acting left of the range)
    /// and their sum, <see cref="aggregate"/>.
    /// </summary>
    class EquationPartition
    {
        private NumericValue _left;
        private NumericValue _right;
        private List<coefficient_equations> _equations;
        private coefficient_equations _aggregate;
        public NumericValue left { get => _left; set { _left = value; } }
        public NumericValue right { get => _right; set { _right = value; } }
        public List<coefficient_equations> equations { get => _equations; set { _equations = value; } }
        public coefficient_equations aggregate { get => _aggregate; set { _aggregate = value; } }

        /// <summary>
        /// Both ends are included, so an x on a shared boundary lies in both neighbouring
        /// partitions.
        /// </summary>
        public bool contains(double x) => _left.value <= x && x <= _right.value;

        /// <summary>
        /// Shows 0 terms when equations is null.
        /// </summary>
        public override string ToString() => $"EquationPartition [{_left}, {_right}] ({_equations?.Count ?? 0} terms)";
    }
}
