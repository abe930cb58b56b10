using System;
using jalrofen.analytics;
using System.Runtime.CompilerServices;

namespace jalrofen.system
{
    class ExceptionReporter : IExceptionReporter
    {
        private readonly Random rnd = new Random();
        private QueuingCallbackThrottle debouncer;
        private int? isDelayedMinMilliseconds;
        private int? isDelayedMaxMilliseconds;

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
        public void report(string eventName, excrep eventObject) { }
    }
}
