using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace limitstate.eurocode
{
    public sealed class ActionCombinationFactors {
        double _combinationPsi1;
        public double combinationPsi1 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _combinationPsi1; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _combinationPsi1 = value;
            }
        }
        double _frequentPsi2;
        public double frequentPsi2 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _frequentPsi2; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _frequentPsi2 = value;
            }
        }
        double _quasiPermanentPsi3;
        public double quasiPermanentPsi3 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _quasiPermanentPsi3; }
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
            // EN 1990, table A1.1 (buildings): psi0, psi1, psi2 by category of variable action.
            add("A", 0.7, 0.5, 0.3); // imposed loads, domestic and residential areas
            add("B", 0.7, 0.5, 0.3); // imposed loads, office areas
            add("C", 0.7, 0.7, 0.6); // imposed loads, congregation areas
            add("D", 0.7, 0.7, 0.6); // imposed loads, shopping areas
            add("E", 1.0, 0.9, 0.8); // imposed loads, storage areas
            add("F", 0.7, 0.7, 0.6); // traffic area, vehicle weight <= 30 kN
            add("G", 0.7, 0.5, 0.3); // traffic area, 30 kN < vehicle weight <= 160 kN
            add("H", 0.0, 0.0, 0.0); // roofs
            add("snow-above-1000m", 0.7, 0.5, 0.2); // snow, Finland, Iceland, Norway, Sweden and sites above 1000 m
            add("snow", 0.5, 0.2, 0.0); // snow, other sites at or below 1000 m
            add("wind", 0.6, 0.2, 0.0);
            add("temperature", 0.6, 0.5, 0.0); // temperature (non-fire) in buildings
        }

        void add(string category, double psi0, double psi1, double psi2) {
            data[category] = new ActionCombinationFactors { combinationPsi1 = psi0, frequentPsi2 = psi1, quasiPermanentPsi3 = psi2 };
        }

        public Dictionary<string, ActionCombinationFactors> data;

        /// <summary>The category of permanent actions; a load without a category is permanent too.</summary>
        public const string Permanent = "dead";

        public static bool isPermanent(string category) => string.IsNullOrEmpty(category) || category == Permanent;

        /// <summary>The factors of a category of variable action; a category the table lacks is not reduced (psi = 1).</summary>
        public ActionCombinationFactors factorsFor(string category) =>
            data.TryGetValue(category, out var f) ? f : new ActionCombinationFactors { combinationPsi1 = 1, frequentPsi2 = 1, quasiPermanentPsi3 = 1 };
    }
}
