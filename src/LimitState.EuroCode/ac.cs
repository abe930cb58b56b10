/*
 * Holds the three psi factors of one action category in ActionCombinationFactors and keys such
 * entries by string in ActionCombinationFactorsTable. The factors have only setters, so they are
 * filled one by one after construction.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace limitstate.eurocode
{
    public sealed class ActionCombinationFactors {
        double _combinationPsi1;
        public double combinationPsi1 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _combinationPsi1 = value;
            }
        }
        double _frequentPsi2;
        public double frequentPsi2 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _frequentPsi2 = value;
            }
        }
        double _quasiPermanentPsi3;
        public double quasiPermanentPsi3 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _quasiPermanentPsi3 = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ActionCombinationFactors() {
        }
    }

    public class ActionCombinationFactorsTable {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ActionCombinationFactorsTable() {
            data = new Dictionary<string, ActionCombinationFactors>();
        }

        /// <summary>
        /// Public and mutable, and created empty by the constructor, so a fresh table has no
        /// entries until callers add them. Keys use the default string comparer, which is ordinal
        /// and case-sensitive.
        /// </summary>
        public Dictionary<string, ActionCombinationFactors> data;
    }
}
