namespace jalrofen.localization
{
    /// <summary>
    /// A language the app's strings are written in (a user's language, a translation's key).
    /// </summary>
    enum L
    {
        /// <summary>
        /// en is 0, so it is also the value any unset L holds.
        /// </summary>
        en,
    }
}
