using jalrofen.analytics;

namespace jalrofen.system
{
    interface IExceptionReporter
    {
        void report(string eventName, excrep eventObject);
    }
}
