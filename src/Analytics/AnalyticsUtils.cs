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
                wrapEntryPoint(() => {
                    AnalyticsUtils.wireUpAndTriggerAnalytics();
                    action();
                });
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
            listenForUnhandledExceptions();
        }

        private static void listenForUnhandledExceptions()
        {
            AppDomain.CurrentDomain.UnhandledException += (sender, args) =>
            {
                tryReportUnhandledException((Exception)args.ExceptionObject, "<<unknown reason>>");
            };
        }
    }
}
