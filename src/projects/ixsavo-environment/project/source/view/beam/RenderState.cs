namespace ixsavo.view.beam
{
    enum RenderState
    {
        GrayedOut,
        Normal,
        Enlarged
    }
}
