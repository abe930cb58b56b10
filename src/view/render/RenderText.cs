namespace ixsavo.view.render
{
    // How text hangs from the point it is drawn at.
    internal static class RenderText
    {
        /// <summary>
        /// LEFT is 0, so an unset pivot means LEFT.
        /// </summary>
        public enum pivot
        {
            LEFT,
            CENTER,
            RIGHT
        }
    }
}
