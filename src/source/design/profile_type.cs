namespace ixsavo.model.design
{
    /// <summary>The kinds of section, in the library's order.</summary>
    enum profile_type { I_beam, C_channel, other }
}
