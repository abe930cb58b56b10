using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using jalrofen.util.logging;
using Action = System.Action;

namespace jalrofen.system
{
    class QueuingCallbackThrottle
    {
        public int size { [MethodImpl(MethodImplOptions.NoInlining)] get; private set; }

        private readonly Lockable queueAccess;
        private FlagDebouncer inFlight;
        private int _maxQueueSize, _sleepPeriodBetweenRequests;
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
                Action action = () =>
                    ExceptionFlow.system.doTry(() =>
                    {
                        callback();
                    }, () =>
                    {
                        if (inFlightState != -1)
                        {
                            inFlightState = -1;
                            --size;
                            inFlight.lower();
                            EventMimic.system.trigger();
                            triggerNextInQueue();
                        }
                    }, loggingEnabled: SystemLogger.logger.directives.isLogging);

                if (size < (forceImmediate ? int.MaxValue : _maxQueueSize))
                {
                    ++size;
                    callNow = !forceImmediate && (_triggerAllAsync || (inFlight.isRaised && size == 1));
                    inFlightState = 1;
                    (forceImmediate ? new WaitableTask(action) : Task.Run(action)).ContinueWith((t) =>
                    {
                        if (t.IsFaulted)
                            ExceptionFlow.system.doTry(() =>
                            {
                                error(t.Exception);
                            }, () =>
                            {
                                if (inFlightState != 1) return;
                                inFlightState = -1;
                                --size;
                                inFlight.lower();
                                EventMimic.system.trigger();
                                triggerNextInQueue();
                            }, loggingEnabled: SystemLogger.logger.directives.isLogging);
                    });
                }
                else SystemLogger.logger.warning($"Queue at max size, dropping request on the floor: {size} - {_maxQueueSize}.");
            });
            if (callNow) triggerNextInQueue();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void triggerNextInQueue()
        {
            var callNow = false;
            queueAccess.mutex(() =>
            {
                callNow = inFlight.isLowered && size > 0;
                if (callNow) inFlight.raise();
            });
            if (callNow) EventMimic.system.requestCallOnQuiet();
        }
    }
}
