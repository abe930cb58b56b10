/*
 * A lock-guarded on/off flag meaning there is work to do. Raising sets it; lowering clears it and
 * tells whether it was set; the state can be read without the lock. Raises are not counted, so two
 * raises followed by one lower leave the flag lowered.
 */
using System.Runtime.CompilerServices;

namespace jalrofen.system
{
    class FlagDebouncer
    {
        long _flag;
        long _raisers, _lowerers;
        long _flagTransitioning, _flagHolds;
        readonly Lockable lockable;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FlagDebouncer(string nickname)
        {
            lockable = new Lockable(nickname);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FlagDebouncer() : this(nameof(FlagDebouncer)) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FlagDebouncer(bool raised) : this() { _flag = raised ? 1 : 0; }

        /// <summary>Raises the flag: there is work to do.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MarkNeedsWork() => lockable.withLock(() => { _flag = 1; _raisers++; });

        /// <summary>Lowers the flag and tells whether it was raised.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ConsumeNeedsWorkFlag()
        {
            var wasRaised = false;
            lockable.withLock(() => { wasRaised = _flag != 0; _flag = 0; _lowerers++; });
            return wasRaised;
        }

        public bool isRaised => _flag != 0;
        public bool isLowered => _flag == 0;
        public void raise() => MarkNeedsWork();
        public void lower() => ConsumeNeedsWorkFlag();

        /// <summary>Told when the value changes (the flag is raised).</summary>
        public System.Action onFlipState { get; set; }
        /// <summary>
        /// Raises first, so a handler of onFlipState already sees the flag raised.
        /// </summary>
        public void valueChanged() { raise(); onFlipState?.Invoke(); }
        public bool haveFlippedState() => isRaised;
        public void flipState() => lower();
    }
}
