namespace ixsavo.view.design.loadpanel
{
    /// <summary>The icons the load editor's buttons show, as glyphs.</summary>
    static class SIcon
    {
        /// <summary>The ellipsis the design cards' menu buttons show.</summary>
        public const string EllipsisButtonIcon = "\u2026";
    }
}
