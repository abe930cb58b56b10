using ixsavo.view.nls;

namespace ixsavo.view.design.loadpanel
{
    /// <summary>The names of the kinds of load, as the load editor compares them.</summary>
    static class VocabularyID
    {
        /// <summary>
        /// This has the same value as the distributed-load key in StringLookups, so looking it up
        /// gives LoadModelEx.
        /// </summary>
        public const DeflectionStrings BEAM_LOAD_DISTRIBUTED_LOAD = DeflectionStrings.distributed_force_load;
    }
}
