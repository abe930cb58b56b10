namespace ixsavo.view.design.m_mode_enums
{
    // Whether the beam sketch is drawn mirrored (named by BeamViewState).
    internal enum BeamFlipping
    {
        NotFlipped,
        Flipped
    }
}
