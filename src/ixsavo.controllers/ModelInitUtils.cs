/*
 * Gives a thing placed on a beam a fresh id and holds a delegate that supplies the user's units on
 * demand.
 */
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

        // The thing as a new one of the design: a fresh id.
        public ixsavo.model.design.loads.IThingOnABeam initFreshModel(ixsavo.model.design.loads.IThingOnABeam thing) {
            // Each call makes a new GUID string, so things initialized separately get different
            // ids.
            var id = Guid.NewGuid().ToString();
            // Only the three listed model types receive the id; any other IThingOnABeam is
            // returned as given.
            switch (thing) {
                case ixsavo.model.design.loads.LoadModel load: load.id = id; break;
                case ixsavo.model.design.loads.LoadModelEx load: load.id = id; break;
                case ixsavo.model.design.loads.ConstraintModel support: support.id = id; break;
            }
            return thing;
        }

        LightweightUserUnitsFacade userUnits {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Invokes the delegate on every read; reading before getUnits is set throws
                // NullReferenceException.
                return _getUnits();
            }
        }
    }
}
