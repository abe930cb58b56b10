namespace jalrofen.app
{
    internal partial struct user_context
    {
        /// <summary>Where the user's designs and sections are stored (null until the app has configured it).</summary>
        public PersistenceService persistenceService => PersistenceService.Default;
    }
}
