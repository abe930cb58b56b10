using jalrofen.plot.abstractions;
using jalrofen.plot;
using jalrofen.plot.impl;
using jalrofen.plot.interfaces;
using jalrofen.geo.impl;
using jalrofen.numerics.function;
using jalrofen.numerics;

namespace ixsavo.equations {

    static partial class CoefficientEquationsUtils {
        public static NumericVector zeroes {
            get { return orHorVector(
                shear: CombinatorsFactory.emptyDoubleEnumerable(),
                moment: CombinatorsFactory.emptyDoubleEnumerable()
            );
            }
        }

    }
}
