namespace jalrofen.app
{
    internal partial struct user_context
    {
        /// <summary>The units the user works in: the running app's unit settings (the defaults when no app runs).</summary>
        public jalrofen.config.LightweightUserUnitsFacade units => App.Current?.UserSettings?.UnitSettings ?? jalrofen.config.LightweightUserUnitsFacade._default;
    }
}
