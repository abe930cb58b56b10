using jalrofen.analytics;

namespace jalrofen.system
{
    /// <summary>
    /// Sends a crash or exception report.
    /// </summary>
    interface IExceptionReporter
    {
        void report(string eventName, excrep eventObject);
    }
}
