namespace beamer.localization
{
    // The home screen's button titles.
    static partial class Strings
    {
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
    }
}
