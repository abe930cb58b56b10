/*
 * Runs callbacks off the calling thread in three separate ways that share one lock, queueAccess.
 * enqueue chains each callback onto the previous one's task, so they run strictly one after
 * another. queueEvent debounces: each call restarts a one-shot timer, and a generation counter
 * makes a replaced timer do nothing, so only the newest callback reaches enqueue once the delay
 * passes. push starts each callback at once on the thread pool, counts unfinished ones in size,
 * drops new ones at the limit, and uses the inFlight flag to decide when triggerNextInQueue asks
 * EventMimic for a call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using jalrofen.util.logging;
using Action = System.Action;

namespace jalrofen.system
{
    class QueuingCallbackThrottle
    {
        /// <summary>
        /// Counts callbacks accepted by push that have not yet finished; it is changed only under
        /// queueAccess.
        /// </summary>
        public int size { [MethodImpl(MethodImplOptions.NoInlining)] get; private set; }

        private readonly Lockable queueAccess;
        private FlagDebouncer inFlight;
        private int _maxQueueSize, _sleepPeriodBetweenRequests;
        /// <summary>
        /// This is the limit push compares size against. The string-only and delay constructors
        /// pass int.MaxValue, so only the two-argument constructor sets a real bound.
        /// </summary>
        private int maxQueueSize { [MethodImpl(MethodImplOptions.NoInlining)] set { _maxQueueSize = value; } }
        public int sleepPeriodBetweenRequests { [MethodImpl(MethodImplOptions.NoInlining)] set { _sleepPeriodBetweenRequests = value; } }
        public bool triggerAllAsync { [MethodImpl(MethodImplOptions.NoInlining)] set { _triggerAllAsync = value; } }
        bool _triggerAllAsync;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public QueuingCallbackThrottle(string nickname, int maxQueueSize)
        {
            queueAccess = new Lockable(nickname);
            inFlight = new FlagDebouncer(nickname + ".InFlight");
            this.maxQueueSize = maxQueueSize;
        }

        /// <summary>
        /// Only the int constructor sets this. With the other constructors it is 0, and
        /// queueEvent's timer fires at once.
        /// </summary>
        private readonly int _delayMilliseconds;
        /// <summary>
        /// Last task of the enqueue chain. It starts completed so the first callback runs right
        /// away, and it is replaced under the lock on each enqueue.
        /// </summary>
        private Task tail = Task.CompletedTask;
        private Timer delayTimer;
        private Action delayedCallback;
        /// <summary>
        /// Raised by each queueEvent and fireImmediate; a timer callback whose generation no longer
        /// matches does nothing.
        /// </summary>
        private int delayGeneration;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public QueuingCallbackThrottle(string nickname) : this(nickname, int.MaxValue) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public QueuingCallbackThrottle(int delayMilliseconds) : this(nameof(QueuingCallbackThrottle), int.MaxValue)
        {
            _delayMilliseconds = delayMilliseconds;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public QueuingCallbackThrottle() : this(0) { }

        // Runs the callbacks one after another, in the order they were queued, off the calling thread.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Task enqueue(Action callback)
        {
            Task queued = null;
            queueAccess.mutex(() =>
            {
                // ContinueWith on the previous tail keeps the order. The callback's exceptions are
                // logged inside the continuation, so the chain never faults and one failing
                // callback does not stop those after it.
                queued = tail = tail.ContinueWith(_ =>
                {
                    try { callback(); }
                    catch (Exception e) { SystemLogger.logger.warning(e, "Exception occurred in queued callback."); }
                }, TaskScheduler.Default);
            });
            return queued;
        }

        public bool isTimerDelaying => delayedCallback != null;

        // (Re)starts the delay; when it has passed with no newer event, the last callback queued runs.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void queueEvent(Action callback)
        {
            queueAccess.mutex(() =>
            {
                int generation = ++delayGeneration;
                delayedCallback = callback;
                delayTimer?.Dispose();
                // Example with a 300 ms delay: A, queued at 0 ms, gets generation 1; B, queued at
                // 100 ms, gets 2 and disposes A's timer. B runs near 400 ms and A never runs. The
                // Infinite period makes the timer fire only once.
                delayTimer = new Timer(_ => fireDelayed(generation), null, _delayMilliseconds, Timeout.Infinite);
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void throttledInvoke(Action callback) => queueEvent(callback);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void queue(Action callback) => queueEvent(callback);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void cancelQueuedEvent() => fireImmediate();

        // Drops the delayed callback; tells whether one was waiting, for the caller to act now.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool fireImmediate()
        {
            bool wasWaiting = false;
            queueAccess.mutex(() =>
            {
                wasWaiting = delayedCallback != null;
                // Bumping the generation also stops a timer callback that is already past its
                // Dispose from queueing the dropped callback.
                ++delayGeneration;
                delayedCallback = null;
                delayTimer?.Dispose();
                delayTimer = null;
            });
            return wasWaiting;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void fireDelayed(int generation)
        {
            Action callback = null;
            queueAccess.mutex(() =>
            {
                // Timer.Dispose does not stop a callback that has already started, so a stale
                // timer is caught here by its generation.
                if (generation != delayGeneration) return;
                callback = delayedCallback;
                delayedCallback = null;
                delayTimer?.Dispose();
                delayTimer = null;
            });
            // The chosen callback is handed to enqueue only after the lock is released, and it
            // then runs in the serial chain.
            if (callback != null) enqueue(callback);
        }

        // Queues the callback as push does (the analytics name 300 ms with it: this queue runs each callback in turn, with no wait of its own).
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void addCallback(int milliseconds, Action callback) => push(callback);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void push(Action callback, bool forceImmediate = false)
        {
            push(callback, (e) => SystemLogger.logger.warning(e, "Exception occurred in queued callback, nothing to trigger exceptionHandler."), forceImmediate);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void push(Action callback,
                          Action<Exception> error,
                          bool forceImmediate = false)
        {
            bool callNow = false;
            queueAccess.mutex(() =>
            {
                int inFlightState = 0;
                // Runs the callback. The finally part then frees its slot: under the lock it
                // lowers size once and marks the state -1, then it lowers inFlight and triggers
                // the next callback.
                Action action = () =>
                    ExceptionFlow.system.doTry(() =>
                    {
                        callback();
                    }, () =>
                    {
                        var wasInFlight = false;
                        // inFlightState is 1 once the callback is accepted. Whichever cleanup runs
                        // first, this one or the fault cleanup below, sets it to -1, so size is
                        // lowered only once per callback.
                        queueAccess.mutex(() => { wasInFlight = inFlightState != -1; if (wasInFlight) { inFlightState = -1; --size; } });
                        if (wasInFlight)
                        {
                            inFlight.lower();
                            EventMimic.system.trigger();
                            triggerNextInQueue();
                        }
                    }, loggingEnabled: SystemLogger.logger.directives.isLogging);

                // forceImmediate lifts the limit, so forced callbacks are never dropped. Example:
                // with a limit of 3 and size 3, a normal push is dropped with a warning and its
                // callback never runs.
                if (size < (forceImmediate ? int.MaxValue : _maxQueueSize))
                {
                    ++size;
                    // A push asks for the next trigger when triggerAllAsync is set, or when the
                    // flag is raised and this is the only callback counted; a forced push never
                    // does.
                    callNow = !forceImmediate && (_triggerAllAsync || (inFlight.isRaised && size == 1));
                    inFlightState = 1;
                    (forceImmediate ? new WaitableTask(action) : Task.Run(action)).ContinueWith((t) =>
                    {
                        // doTry inside action already catches the callback's exceptions, so this
                        // path runs only when the task itself faults.
                        if (t.IsFaulted)
                            ExceptionFlow.system.doTry(() =>
                            {
                                error(t.Exception);
                            }, () =>
                            {
                                var wasInFlight = false;
                                queueAccess.mutex(() => { wasInFlight = inFlightState == 1; if (wasInFlight) { inFlightState = -1; --size; } });
                                if (!wasInFlight) return;
                                inFlight.lower();
                                EventMimic.system.trigger();
                                triggerNextInQueue();
                            }, loggingEnabled: SystemLogger.logger.directives.isLogging);
                    });
                }
                else SystemLogger.logger.warning($"Queue at max size, dropping request on the floor: {size} - {_maxQueueSize}.");
            });
            // triggerNextInQueue is called only after queueAccess is released.
            if (callNow) triggerNextInQueue();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void triggerNextInQueue()
        {
            var callNow = false;
            queueAccess.mutex(() =>
            {
                // Only one caller can find the flag lowered and raise it, so at most one
                // requestCallOnQuiet is made until a finished callback lowers the flag again.
                callNow = inFlight.isLowered && size > 0;
                if (callNow) inFlight.raise();
            });
            if (callNow) EventMimic.system.requestCallOnQuiet();
        }
    }
}
