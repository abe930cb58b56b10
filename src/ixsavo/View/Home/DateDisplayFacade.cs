using System;
using jalrofen.app;

namespace ixsavo.view.home
{
    // How the home screen shows a design's time (milliseconds since 1970): the user's date formatting.
    static class DateDisplayFacade
    {
        public static Func<long, string> DateToStringMilliseconds { get; set; } = new date_formatting().toFunc();
    }
}

namespace jalrofen.app
{
    // The user's preferences for designs: how their dates are shown.
    internal class design_preferences
    {
        public date_formatting dateFormatting = new date_formatting();
    }

    // A date format (.NET's, "g" unless set): toFunc formats a time in milliseconds since 1970, in local time.
    internal class date_formatting
    {
        public string format = "g";

        public Func<long, string> toFunc()
        {
            var f = format;
            return ms => DateTimeOffset.FromUnixTimeMilliseconds(ms).LocalDateTime.ToString(f);
        }
    }

    internal partial struct user_context
    {
        static readonly design_preferences s_designPreferences = new design_preferences();

        public design_preferences design_preferences => s_designPreferences;
    }
}
