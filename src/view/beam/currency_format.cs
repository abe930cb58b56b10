namespace jalrofen.numerics.unit_formatting
{
    // Number formats of the displacement markers; round_none keeps every digit.
    internal static class currency_format
    {
        /// <summary>
        /// Has no members and serves only as a nested name.
        /// </summary>
        internal static class round_none
        {
        }
    }
}
