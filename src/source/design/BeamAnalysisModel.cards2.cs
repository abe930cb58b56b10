using beamer.model.db;

namespace ixsavo.model.design
{
    partial class BeamAnalysisModel
    {
        /// <summary>The kind of the beam's section, from its stored render hint (other where it is neither an I-beam nor a C-channel).</summary>
        public profile_type profileType => (this as BeamAnalysisFile)?.crossSection?.renderHint switch {
            SectionTypes.i_beam => profile_type.I_beam,
            SectionTypes.c_channel => profile_type.C_channel,
            _ => profile_type.other
        };
    }

    /// <summary>The kinds of section, in the library's order.</summary>
    enum profile_type { I_beam, C_channel, other }

    static class profile_type_range
    {
        public static bool between(this profile_type type, profile_type first, profile_type last) => first <= type && type <= last;
    }
}
