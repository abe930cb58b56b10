/*
 * Queues crash reports for sending to ExceptionAnalyticsService and skips them all while that
 * service is disabled. Every instance feeds one static queue, so reports from all reporters go out
 * in the order they were made. flushRequests lets the exit path wait for them.
 */
using System;
using jalrofen.analytics;
using System.Runtime.CompilerServices;
using System.Threading;
using jalrofen.services;

namespace jalrofen.system
{
    class ExceptionReporter : IExceptionReporter
    {
        private readonly Random rnd = new Random();
        private QueuingCallbackThrottle debouncer;
        private int? isDelayedMinMilliseconds;
        private int? isDelayedMaxMilliseconds;

        // one queue for every reporter: reports go out one after another, off the calling thread
        private static readonly QueuingCallbackThrottle requests = new QueuingCallbackThrottle(nameof(ExceptionReporter));

        public ExceptionReporter()
        {
            debouncer = requests;
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
        public void report(string eventName, excrep eventObject)
        {
            if (ExceptionAnalyticsService.disabled) return;

            // With a minimum set, the wait is drawn from [min, max), and max defaults to min: min
            // 100 and max 500 give 100 to 499 ms, while min 100 alone gives exactly 100. With no
            // minimum there is no wait.
            var delay = isDelayedMinMilliseconds.HasValue ? rnd.Next(isDelayedMinMilliseconds.Value, isDelayedMaxMilliseconds ?? isDelayedMinMilliseconds.Value) : 0;
            debouncer.enqueue(() =>
            {
                // The sleep runs on the shared queue, so it also holds back every report queued
                // after this one.
                if (delay > 0) Thread.Sleep(delay);
                ExceptionAnalyticsService.Current.trySendException(eventName, eventObject);
            });
        }

        /// <summary>Waits until the reports queued so far have been sent.</summary>
        public static void flushRequests()
        {
            // The empty callback completes only after all callbacks queued before it, because the
            // queue chains them. Reports queued after this call are not waited for.
            requests.enqueue(() => { }).Wait();
        }
    }
}
