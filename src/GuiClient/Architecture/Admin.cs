using System;
using jalrofen.analytics;

namespace jalrofen.system
{
    static class Admin
    {
        public static excp ExceptionFormat(Exception e)
        {
            return new excp
            {
                msg = e.Message,
                inr = e.InnerException?.Message,
                stk = e.StackTrace
            };
        }
    }
}
