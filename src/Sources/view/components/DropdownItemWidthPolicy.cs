namespace jalrofen.view.components {

    /// <summary>How wide a dropdown is laid out (the load editor's fills its row).</summary>
    internal enum DropdownItemWidthPolicy {
        MATCH_PARENT
    }
}
