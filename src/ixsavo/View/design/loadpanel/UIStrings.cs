using System.Collections.Generic;
using beamer.localization;
using ixsavo.model.design.loads;

namespace ixsavo.view.design.loadpanel
{
    /// <summary>The load editor's groups of kinds (its dropdown's headers), each with a thing of its class.</summary>
    static class UIStrings
    {
        /// <summary>
        /// Each entry is one instance, made once when the class is set up, and everyone reading
        /// that key shares it. If two headers are the same string, the later entry replaces the
        /// earlier.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, IThingOnABeam> BEAM_LOAD_COLLECTION = new Dictionary<string, IThingOnABeam> {
            [Strings.BEAM_LOAD_HEADER_CONSTRAINT] = new ConstraintModel { type = LoadModelNames.SIMPLE },
            [Strings.BEAM_LOAD_HEADER_MOMENT] = new LoadModel { type = LoadType.Moment },
            [Strings.BEAM_LOAD_HEADER_FORCE] = new LoadModel { type = LoadType.Force },
            [Strings.BEAM_LOAD_HEADER_DISTRIBUTED_LOAD] = new LoadModelEx { type = LoadType.Distributed },
        };
    }
}
