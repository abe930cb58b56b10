/*
 * Holds the English titles of the home screen's buttons and the load editor's kinds of loads as
 * constants.
 */
namespace beamer.localization
{
    // The home screen's button titles.
    static class Strings
    {
        /// <summary>
        /// Titles of the home screen's actions on a design: editing, sharing its link, handling its
        /// PDF and saving it in the app.
        /// </summary>
        public const string Edit = "Edit";
        public const string CopyLink = "Copy Link";
        public const string ShareLinkEmail = "Share Link by Email";
        public const string ShareLinkMessage = "Share Link by Message";
        public const string ShareInApp = "Share in App";
        public const string ShowLinkInApp = "Show Link in App";
        public const string PreviewPDF = "Preview PDF";
        public const string PrintPDF = "Print PDF";
        public const string SavePDF = "Save PDF";
        public const string SaveInApp = "Save in App";
        public const string Default = "Default";

        public const string SettingsTitle = "Settings";

        // The load editor's kinds of loads (LoadEditView's dropdown): the headers of its groups, and each kind.
        public const string BEAM_LOAD_HEADER_CONSTRAINT = "Support";
        /// <summary>
        /// Titles of the kinds within each group; being const, a changed text takes effect only
        /// where the code using it is rebuilt.
        /// </summary>
        public const string BEAM_LOAD_HEADER_MOMENT = "Moment";
        public const string BEAM_LOAD_HEADER_FORCE = "Force";
        public const string BEAM_LOAD_HEADER_DISTRIBUTED_LOAD = "Distributed Load";
        public const string BEAM_LOAD_CLOCKWISE_MOMENT = "Clockwise Moment";
        public const string BEAM_LOAD_COUNTERCLOCKWISE_MOMENT = "Counterclockwise Moment";
        public const string BEAM_LOAD_DOWNWARD_PUNCTUAL_FORCE = "Downward Point Force";
        public const string BEAM_LOAD_UPWARD_PUNCTUAL_FORCE = "Upward Point Force";
        public const string BEAM_LOAD_LINEAR_DISTRIBUTED_LOAD = "Linear Distributed Load";
    }
}
