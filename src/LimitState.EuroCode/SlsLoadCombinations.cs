/*
 * Holds plain data for load combinations. A load_case_term pairs a partial factor gamma and a
 * combination factor psi with a load_group. A load_combination gathers an array of such terms with
 * its source, design situation class, limit state type and an optional fire exposure time.
 * SlsLoadCombinations and UlsLoadCombinations each carry one ActionCombinationFactorsTable. Every
 * property here has only a setter that stores into its private field, so values go in through the
 * setters or the load_case_term constructor.
 */
using limitstate.eurocode;
using System.Runtime.CompilerServices;

namespace limitstate
{
    /// <summary>
    /// As a struct, a default load_case_term, such as an array element never assigned, has gamma
    /// and psi of 0 and a default load_group.
    /// </summary>
    public struct load_case_term {
        double _gamma;
        public double gamma {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _gamma = value;
            }
        }
        double _psi;
        public double psi {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _psi = value;
            }
        }
        load_group _loadGroup;
        public load_group loadGroup {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _loadGroup = value;
            }
        }

        /// <summary>
        /// Fills all three fields in one call instead of three separate setter calls.
        /// </summary>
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
            set {
                _combinationFactors = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SlsLoadCombinations() {
        }
    }

    public struct load_combination {
        string _source;
        public string source {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _source = value;
            }
        }
        DesignSituationClass _class;
        /// <summary>
        /// The @ prefix lets the keyword class serve as the property name.
        /// </summary>
        public DesignSituationClass @class {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _class = value;
            }
        }
        LimitStateType _limitStateType;
        public LimitStateType limitStateType {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _limitStateType = value;
            }
        }
        /// <summary>
        /// Null stands for no fire exposure time; the nullable type keeps that apart from a time of
        /// zero minutes.
        /// </summary>
        double? _fireExposureTimeMinutes;
        public double? fireExposureTimeMinutes {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _fireExposureTimeMinutes = value;
            }
        }
        /// <summary>
        /// The setter stores the array reference itself, so later changes to that array's elements
        /// show up in this combination.
        /// </summary>
        load_case_term [] _loadCaseTerms;
        public load_case_term [] loadCaseTerms {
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
            set {
                _combinationFactors = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UlsLoadCombinations() {
        }
    }
}
