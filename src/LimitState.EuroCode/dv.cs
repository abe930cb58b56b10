using System.Runtime.CompilerServices;

namespace limitstate.eurocode
{
    public sealed class ActionDesignValuesUlsTable {
        readonly ActionDesignValues structuralMembersWithoutGeoActionsGroup = new ActionDesignValues();
        public ActionDesignValues structuralMembersWithoutGeo {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return structuralMembersWithoutGeoActionsGroup; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ActionDesignValuesUlsTable() {
            // EN 1990, table A1.2(B) (STR, equation 6.10), recommended values.
            structuralMembersWithoutGeoActionsGroup.gammaPermanentUnfavorable = 1.35;
            structuralMembersWithoutGeoActionsGroup.gammaPermanentFavorable = 1.0;
            structuralMembersWithoutGeoActionsGroup.gammaVariableUnfavorable = 1.5;
            structuralMembersWithoutGeoActionsGroup.gammaVariableFavorable = 0;
        }
    }

    public class ActionDesignValues {
        double _gammaPermanentUnfavorable = 1;
        public double gammaPermanentUnfavorable {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _gammaPermanentUnfavorable; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _gammaPermanentUnfavorable = value;
            }
        }
        double _gammaPermanentFavorable = 1;
        public double gammaPermanentFavorable {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _gammaPermanentFavorable; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _gammaPermanentFavorable = value;
            }
        }
        double _gammaVariableUnfavorable = 0;
        public double gammaVariableUnfavorable {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _gammaVariableUnfavorable; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _gammaVariableUnfavorable = value;
            }
        }
        double _gammaVariableFavorable = 0;
        public double gammaVariableFavorable {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _gammaVariableFavorable; }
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
