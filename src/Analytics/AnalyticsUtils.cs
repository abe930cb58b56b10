/*
 * Wraps program entry, exit, interface and background work so that what they throw is reported to
 * the crash-report service instead of escaping. wrapMainMethod first gives one ExceptionReporter
 * to every ExceptionFlow and Conditions helper and subscribes to the app domain's
 * unhandled-exception event. It then runs the main action, and last waits for the report queue to
 * drain. Every caught exception ends in tryReportUnhandledException, which queues a report and
 * writes to standard error when even that throws.
 */
using System;
using System.Threading.Tasks;
using jalrofen.system;

namespace jalrofen.analytics
{
    partial class AnalyticsUtils
    {
        public static void wrapMainMethod(Action action, bool silence = true)
        {
            if (silence)
            {
                // Wiring comes before the action so that any Conditions or ExceptionFlow helper
                // the action touches already has a reporter. An exception from the action is
                // reported by wrapExceptions, and the exit step below still runs.
                wrapEntryPoint(() => {
                    AnalyticsUtils.wireUpAndTriggerAnalytics();
                    action();
                });
                // Blocks until every report queued so far has been sent, including one for an
                // exception just caught from the action, so the program does not end with reports
                // still waiting.
                wrapExitPoint(ExceptionReporter.flushRequests);
            }
            else
            {
                wrapEntryPoint(() => {
                    AnalyticsUtils.wireUpAndTriggerAnalytics();
                    action();
                });
                wrapExitPoint(ExceptionReporter.flushRequests);
            }
        }

        private async static void wrapAsyncMethod(Func<Task> action, bool silence = true)
        {
            if (silence)
            {
                // The action runs on a pool thread. Because this method is async void, the caller
                // returns at this await and does not wait for the action, so a failure reaches
                // only the report in the catch.
                await Task.Run(async () =>
                {
                    try
                    {
                        await action();
                    }
                    catch (Exception e)
                    {
                        tryReportUnhandledException(e, nameof(wrapAsyncMethod));
                    }
                });
            }
            else
            {
                await action();
            }
        }

        private static void tryReportUnhandledException(Exception e, string eventName)
        {
            try
            {
                // An exception without an inner exception gives a null inr. report only queues the
                // send, so this catch covers building and queueing the report; a failure while
                // sending happens later on the queue's thread, where it is logged.
                new ExceptionReporter().report(eventName, new excrep { exce = new excp { msg = e.Message, inr = e.InnerException?.Message, stk = Stacktrace.pretty(e) } });
            }
            catch (Exception e2) {
                Console.Error.WriteLine("------> Fatal error: could not report exception '" + e + "' due to exception '" + e2 + "'");
            }
        }

        public static void wrapEntryPoint(Action action)
        {
            wrapExceptions(action);
        }

        public static void wrapExitPoint(Action action)
        {
            wrapExceptions(action);
        }

        public static void wrapInterfacePoint(Action action)
        {
            wrapExceptions(action);
        }

        public static void wrapSeparateThread(Func<Task> action)
        {
            wrapAsyncMethod(action);
        }

        public static void wireUpAndTriggerAnalytics()
        {
            wireUpExceptionReporters();
            listenForUnhandledExceptions();
        }

        // the exception flows and the conditions report what they catch to the crash-report service
        private static void wireUpExceptionReporters()
        {
            var reporter = new ExceptionReporter();
            // Until this runs, the helpers hold no reporter and their report calls would throw
            // NullReferenceException. One instance is enough because every ExceptionReporter sends
            // through the same static queue.
            ExceptionFlow.system.exceptionReporter = reporter;
            ExceptionFlow.userwrapper.exceptionReporter = reporter;
            ExceptionFlow.ui.exceptionReporter = reporter;
            ExceptionFlow.analytics.exceptionReporter = reporter;
            ExceptionFlow.delayed.exceptionReporter = reporter;
            Conditions.assert.exceptionReporter = reporter;
            Conditions.defensive.exceptionReporter = reporter;
            Conditions.sanity.exceptionReporter = reporter;
            Conditions.delayed.exceptionReporter = reporter;
        }

        // runs an entry, exit or interface point; what it throws is reported, not passed on
        private static void wrapExceptions(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                tryReportUnhandledException(e, nameof(wrapExceptions));
            }
        }

        private static void listenForUnhandledExceptions()
        {
            // Each call adds another handler, so wireUpAndTriggerAnalytics should run once; a
            // second call would report each unhandled exception twice.
            AppDomain.CurrentDomain.UnhandledException += (sender, args) =>
            {
                tryReportUnhandledException((Exception)args.ExceptionObject, "<<unknown reason>>");
            };
        }
    }
}
