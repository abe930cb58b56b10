using System;

namespace jalrofen.app
{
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
}
