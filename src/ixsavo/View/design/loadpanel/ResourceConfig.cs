namespace ixsavo.view.design.loadpanel
{
    /// <summary>The sizes of the load editor's controls.</summary>
    static class ResourceConfig
    {
        /// <summary>The side of the square an ellipsis button takes clicks in (the design cards' ellipsis button's).</summary>
        public const double EllipsisIconHitboxSize = 38;
    }
}
