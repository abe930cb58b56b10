namespace jalrofen.app
{
    internal partial struct user_context
    {
        /// <summary>The user's settings as kept by the app (units, notation, sign convention).</summary>
        public UserSettings persistentState => App.Current.UserSettings;
    }
}
