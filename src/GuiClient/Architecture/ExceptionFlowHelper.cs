/*
 * Runs actions so that their exceptions are logged and reported instead of passed on, in try,
 * try-finally, try-catch and try-catch-finally shapes. Every caught exception goes through
 * logException, which warns through SystemLogger and then queues a report under the event name
 * ExceptionFlow, carrying the exception's own message. When a catch callback itself throws, that
 * exception is only logged, not reported.
 */
using System;
using System.Threading.Tasks;
using jalrofen.util.logging;

using Action = System.Action;

namespace jalrofen.system
{
    class ExceptionFlowHelper
    {
        private IExceptionReporter exceptionReporterObject;
        public IExceptionReporter exceptionReporter { set { exceptionReporterObject = value; } }

        void logException(string message, string code, Exception e, bool loggingEnabled, bool enableRethrowing = false)
        {
            SystemLogger.logger.warning(e, message, enableRethrowing: enableRethrowing, loggingEnabled: loggingEnabled);
            // If no reporter was set, this throws NullReferenceException, which then leaves the
            // calling wrapper.
            exceptionReporterObject.report(nameof(ExceptionFlow),
                new jalrofen.analytics.excrep
                {
                    mssg = e.Message,
                    code = code,
                    exce = Admin.ExceptionFormat(e)
                });
        }

        public void doTrySilent(Action @try, string code = null, bool loggingEnabled = false)
        {
            try { 
                // A null action is skipped.
                @try?.Invoke();
            }
            catch (Exception e) { logException($"error during silent call.", code, e, loggingEnabled); }
        }

        public void doTry(Action @try, Action unconditionally, string code = null, bool loggingEnabled = false)
        {
            try { 
                @try?.Invoke();
            }
            catch (Exception e) { logException($"error during 'try'.", code, e, loggingEnabled); }
            finally
            {
                // Runs whether or not the try part threw. Its own exception is logged as a
                // separate failure, so one call can report two exceptions.
                try { 
                    unconditionally?.Invoke();
                }
                catch (Exception e) { logException($"error during 'finally'.", code, e, loggingEnabled); }
            }
        }

        /// <summary>
        /// Note the argument order: the catch action comes before the try action, here and in the
        /// two methods below.
        /// </summary>
        public async Task doAsyncTryCatch(Action _catch, Func<Task> _try, string code = null, bool loggingEnabled = false, bool enableRethrowing = false)
        {
            try { 
                await _try?.Invoke();
            }
            catch (Exception e)
            {
                // The catch action runs before the failure is logged and reported; if it throws,
                // that second exception is only logged.
                try { _catch?.Invoke(); } catch (Exception e2) { SystemLogger.logger.warning(e2, $"exception thrown during 'catch'."); }
                logException($"error during 'try'.", code, e, loggingEnabled, enableRethrowing);
            }
        }

        public void doTryCatch(Action _catch, Action _try, string code = null, bool loggingEnabled = false, bool enableRethrowing = false)
        {
            try { 
                _try?.Invoke();
            }
            catch (Exception e)
            {
                try { _catch?.Invoke(); } catch (Exception e2) { SystemLogger.logger.warning(e2, $"exception thrown during 'catch'."); }
                logException($"error during 'try'.", code, e, loggingEnabled, enableRethrowing);
            }
        }

        public void doTryCatchFinally(Action _catch, Action _try, Action _finally, string code = null, bool loggingEnabled = false, bool enableRethrowing = false)
        {
            try { 
                _try?.Invoke();
            }
            catch (Exception e)
            {
                try { _catch?.Invoke(); } catch (Exception e2) { SystemLogger.logger.warning(e2, $"exception thrown during 'catch'."); }
                logException($"error during 'try'.", code, e, loggingEnabled, enableRethrowing);
            }
            finally
            {
                try { 
                    _finally?.Invoke();
                }
                catch (Exception e) { logException($"exception thrown during 'finally'.", code, e, loggingEnabled, enableRethrowing); }
            }
        }
    }
}
