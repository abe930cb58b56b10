using System;
using jalrofen.analytics;

namespace jalrofen.system
{
    static class Admin
    {
        /// <summary>
        /// An exception as an exception report carries it: message, inner exception, stack trace.
        /// </summary>
        public static excp ExceptionFormat(Exception e)
        {
            return new excp { msg = e.Message, inr = e.InnerException?.ToString(), stk = e.StackTrace };
        }
    }
}
