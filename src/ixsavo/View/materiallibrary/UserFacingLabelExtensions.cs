namespace ixsavo.view.materiallibrary {
    static class UserFacingLabelExtensions {
        /// <summary>A label or a record's key as the user reads it: words apart (the keys' underscores as spaces).</summary>
        public static string UserFacingLabel(this string text) {
            return text?.Replace('_', ' ') ?? "";
        }
    }
}
