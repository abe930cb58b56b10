using System.Threading;

namespace jalrofen.system
{
    // Counts the events that queued work raises and the requests for a call once the queue is quiet.
    class EventMimic
    {
        internal static readonly EventMimic system = new EventMimic();

        private int _triggers;
        private int _callOnQuietRequests;

        public int triggers => _triggers;
        public int callOnQuietRequests => _callOnQuietRequests;

        public void trigger() => Interlocked.Increment(ref _triggers);

        public void requestCallOnQuiet() => Interlocked.Increment(ref _callOnQuietRequests);
    }
}
