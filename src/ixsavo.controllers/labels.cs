using System;
using ixsavo.model.app;
using jalrofen;
using jalrofen.config;
using System.Runtime.CompilerServices;

namespace ixsavo.controllers {
    class ModelInitUtils {
        Func<LightweightUserUnitsFacade> _getUnits;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModelInitUtils() {
        }

        public Func<LightweightUserUnitsFacade> getUnits {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _getUnits = value;
            }
        }

        LightweightUserUnitsFacade userUnits {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _getUnits();
            }
        }
    }
}
