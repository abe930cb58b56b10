namespace jalrofen.app
{
    internal partial struct user_context
    {
        /// <summary>The app's theme (the frame editor's tool panel styles with it).</summary>
        public jalrofen.core.config.theme theme => jalrofen.view.controls.Singleton.inst.ixsavoTheme;
    }
}
