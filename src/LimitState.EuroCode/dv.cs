/*
 * Holds partial factors for actions. ActionDesignValues stores gamma for permanent and variable
 * actions, each favorable and unfavorable. ActionDesignValuesUlsTable owns one such set and
 * exposes it through structuralMembersWithoutGeo.
 */
using System.Runtime.CompilerServices;

namespace limitstate.eurocode
{
    public sealed class ActionDesignValuesUlsTable {
        /// <summary>
        /// Created once with the table and never replaced, so the getter always returns the same
        /// instance and values set through it stay in this table.
        /// </summary>
        readonly ActionDesignValues structuralMembersWithoutGeoActionsGroup = new ActionDesignValues();
        public ActionDesignValues structuralMembersWithoutGeo {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return structuralMembersWithoutGeoActionsGroup; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ActionDesignValuesUlsTable() {
        }
    }

    public class ActionDesignValues {
        /// <summary>
        /// A set never written keeps the factors 1 and 1 for permanent actions and 0 and 0 for
        /// variable ones.
        /// </summary>
        double _gammaPermanentUnfavorable = 1;
        public double gammaPermanentUnfavorable {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _gammaPermanentUnfavorable = value;
            }
        }
        double _gammaPermanentFavorable = 1;
        public double gammaPermanentFavorable {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _gammaPermanentFavorable = value;
            }
        }
        double _gammaVariableUnfavorable = 0;
        public double gammaVariableUnfavorable {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _gammaVariableUnfavorable = value;
            }
        }
        double _gammaVariableFavorable = 0;
        public double gammaVariableFavorable {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _gammaVariableFavorable = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ActionDesignValues() {
        }
    }
}
