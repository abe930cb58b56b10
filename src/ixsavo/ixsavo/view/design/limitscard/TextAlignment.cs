namespace ixsavo.view.design.limitscard
{
    /// <summary>Where a label's text starts.</summary>
    enum TextAlignment
    {
        START,
        CENTER,
        END
    }
}
