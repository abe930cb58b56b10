/*
 * Stores four moment values, a maximum and the moments labelled A, B and C, each through a
 * setter-only property.
 */
using System.Runtime.CompilerServices;
using MathNet.Numerics.LinearAlgebra;

namespace flexure.steelaisc {
    /// <summary>
    /// Being a struct, it is copied on assignment, so setting a property on a copy leaves the
    /// original unchanged.
    /// </summary>
    struct moment_samples {
        double _moment_max;
        public double moment_max {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _moment_max = value;
            }
        }
        double _moment_A;
        public double moment_A {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _moment_A = value;
            }
        }
        double _moment_B;
        public double moment_B {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _moment_B = value;
            }
        }
        double _moment_C;
        public double moment_C {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _moment_C = value;
            }
        }
    }
}
