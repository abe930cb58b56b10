using System.Collections.Generic;
using jalrofen.numerics;

namespace ixsavo.model.equations
{
    class EquationPartition
    {
        private NumericValue _left;
        private NumericValue _right;
        private List<coefficient_equations> _equations;
        private coefficient_equations _aggregate;
        public NumericValue left { set { _left = value; } }
        public NumericValue right { set { _right = value; } }
        public List<coefficient_equations> equations { set { _equations = value; } }
        public coefficient_equations aggregate { set { _aggregate = value; } }
    }
}
