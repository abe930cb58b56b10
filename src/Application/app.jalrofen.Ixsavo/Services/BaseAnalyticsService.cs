/*
 * The shared base for the analytics services. It wraps one analytics client and one throttled
 * queue per instance. Every push method checks a static off switch, then queues a callback that
 * calls the client later. So sending happens off the caller's path, and the queue rests between
 * requests.
 */
using jalrofen.app;
using jalrofen.adto;
using jalrofen.system;

namespace jalrofen.services
{
    internal class BaseAnalyticsService
    {
        /// <summary>
        /// Milliseconds. waitForEventsToBeProcessed sleeps this plus one more second, 3.5 s in all,
        /// without checking whether the queue is empty.
        /// </summary>
        private const int DATA_FLUSH_TIME_ALLOWANCE = 2500;
        private const int PASSIVE_REST_REQUEST_INTERVAL = 300;

        private readonly IxtaroAnalyticsClient client;
        private readonly QueuingCallbackThrottle executorQueue;

        public BaseAnalyticsService()
        {
            client = new IxtaroAnalyticsClient();
            // Sets the rest between queued requests to PASSIVE_REST_REQUEST_INTERVAL.
            executorQueue = new QueuingCallbackThrottle("analytics", 100) { sleepPeriodBetweenRequests = PASSIVE_REST_REQUEST_INTERVAL };
        }

        /// <summary>
        /// The field is static, so one switch covers every subclass instance, both AnalyticsService
        /// and ExceptionAnalyticsService. It is write-only from outside.
        /// </summary>
        static bool _disableSending;
        static public bool disableSending { set => _disableSending = value; }

        public void pushSession(user_context? userContext = null)
        {
            // The switch is read when a call is queued. Callbacks queued before it was set are not
            // removed.
            if (_disableSending) return;

            executorQueue.addCallback(300, () => client.sendHandshake(userContext));
        }

        public void pushEvent(string eventName, object eventObject = null, user_context? userContext = null)
        {
            if (_disableSending) return;

            executorQueue.addCallback(300, () => client.sendEvent(eventObject, eventName, userContext));
        }

        protected void pushInstall(install_event install)
        {
            if (_disableSending) return;

            executorQueue.addCallback(300, () => client.sendInstall(install));
        }

        protected void pushLicense(license_event license)
        {
            if (_disableSending) return;

            executorQueue.addCallback(300, () => client.sendLicense(license));
        }

        public void waitForEventsToBeProcessed()
        {
            CommonActions.sleepMilliseconds(BaseAnalyticsService.DATA_FLUSH_TIME_ALLOWANCE);
            CommonActions.sleepSeconds(1);
        }
    }
}
