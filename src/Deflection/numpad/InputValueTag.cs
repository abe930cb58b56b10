namespace ixsavo.view.design.numpad
{
    /// <summary>Which of its editor's values an input edits (the limits card's denominator; a load's positions and magnitudes).</summary>
    enum InputValueTag
    {
        DENOMINATOR,
        POS1,
        POS2,
        MAG1,
        MAG2
    }
}
