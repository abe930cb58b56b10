namespace jalrofen.app
{
    internal partial struct user_context
    {
        /// <summary>What the user's events are recorded under (jalrofen.seismograph.userService): this context.</summary>
        public user_context seismograph => this;
    }
}
