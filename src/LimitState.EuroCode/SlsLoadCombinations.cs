using limitstate.eurocode;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace limitstate
{
    public struct load_case_term {
        double _gamma;
        public double gamma {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _gamma; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _gamma = value;
            }
        }
        double _psi;
        public double psi {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _psi; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _psi = value;
            }
        }
        load_group _loadGroup;
        public load_group loadGroup {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _loadGroup; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _loadGroup = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public load_case_term(
            double gamma,
            double psi,
            load_group loadGroup) {
            _gamma = gamma;
            _psi = psi;
            _loadGroup = loadGroup;
        }
    }

    public class SlsLoadCombinations {
        ActionCombinationFactorsTable _combinationFactors;
        public ActionCombinationFactorsTable combinationFactors {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _combinationFactors; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _combinationFactors = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SlsLoadCombinations() {
        }

        /// <summary>
        /// EN 1990 6.5.3: the characteristic (6.14b) and frequent (6.15b) combinations with each category of
        /// variable action leading in turn, and the quasi-permanent one (6.16b).
        /// </summary>
        public load_combination[] generate(load_group[] groups) {
            var table = _combinationFactors ?? new ActionCombinationFactorsTable();
            var result = new List<load_combination>();
            foreach (var leading in leadingCategories(groups)) {
                var suffix = leading == null ? "" : ", leading: " + leading;
                result.Add(combination("EN 1990 6.14b characteristic" + suffix, groups, g => g.category == leading ? 1 : table.factorsFor(g.category).combinationPsi1));
                result.Add(combination("EN 1990 6.15b frequent" + suffix, groups, g => g.category == leading ? table.factorsFor(g.category).frequentPsi2 : table.factorsFor(g.category).quasiPermanentPsi3));
            }
            result.Add(combination("EN 1990 6.16b quasi-permanent", groups, g => table.factorsFor(g.category).quasiPermanentPsi3));
            return result.ToArray();
        }

        static load_combination combination(string source, load_group[] groups, System.Func<load_group, double> variablePsi) => new load_combination {
            source = source,
            @class = DesignSituationClass.Persistent,
            limitStateType = LimitStateType.Serviceability,
            loadCaseTerms = groups.Select(g => new load_case_term(1, ActionCombinationFactorsTable.isPermanent(g.category) ? 1 : variablePsi(g), g)).ToArray(),
        };

        /// <summary>The categories of variable action among the groups, in order; one null when there is none.</summary>
        internal static string[] leadingCategories(load_group[] groups) {
            var categories = groups.Where(g => !ActionCombinationFactorsTable.isPermanent(g.category)).Select(g => g.category).Distinct().ToArray();
            return categories.Length > 0 ? categories : new string[] { null };
        }
    }

    public struct load_combination {
        string _source;
        public string source {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _source; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _source = value;
            }
        }
        DesignSituationClass _class;
        public DesignSituationClass @class {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _class; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _class = value;
            }
        }
        LimitStateType _limitStateType;
        public LimitStateType limitStateType {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _limitStateType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _limitStateType = value;
            }
        }
        double? _fireExposureTimeMinutes;
        public double? fireExposureTimeMinutes {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _fireExposureTimeMinutes; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _fireExposureTimeMinutes = value;
            }
        }
        load_case_term [] _loadCaseTerms;
        public load_case_term [] loadCaseTerms {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _loadCaseTerms; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _loadCaseTerms = value;
            }
        }
    }


    public class UlsLoadCombinations {
        ActionCombinationFactorsTable _combinationFactors;
        public ActionCombinationFactorsTable combinationFactors {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _combinationFactors; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _combinationFactors = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UlsLoadCombinations() {
        }

        /// <summary>
        /// EN 1990 6.4.3.2 (6.10), persistent and transient situations, STR (table A1.2(B)): the permanent actions
        /// unfavourable, each category of variable action leading in turn, the others at psi0.
        /// </summary>
        public load_combination[] generate(load_group[] groups) {
            var table = _combinationFactors ?? new ActionCombinationFactorsTable();
            var gammas = new ActionDesignValuesUlsTable().structuralMembersWithoutGeo;
            return SlsLoadCombinations.leadingCategories(groups).Select(leading => new load_combination {
                source = "EN 1990 6.10" + (leading == null ? "" : ", leading: " + leading),
                @class = DesignSituationClass.Persistent,
                limitStateType = LimitStateType.Ultimate,
                loadCaseTerms = groups.Select(g => ActionCombinationFactorsTable.isPermanent(g.category)
                    ? new load_case_term(gammas.gammaPermanentUnfavorable, 1, g)
                    : new load_case_term(gammas.gammaVariableUnfavorable, g.category == leading ? 1 : table.factorsFor(g.category).combinationPsi1, g)).ToArray(),
            }).ToArray();
        }
    }
}
