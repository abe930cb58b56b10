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
