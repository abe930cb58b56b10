namespace ixsavo.view.numpad
{
    /// <summary>
    /// Zero is another name for _0, and both are 0. _1 to _9 hold 1 to 9.
    /// </summary>
    enum Digit
    {
        /// <summary>Some numbers don't work as identifiers.</summary>
        _0,
        _1,
        _2,
        _3,
        _4,
        _5,
        _6,
        _7,
        _8,
        _9,
        Separator,
        Back,
        Zero = _0
    }
}
