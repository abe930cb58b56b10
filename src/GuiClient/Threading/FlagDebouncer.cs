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
    }
}
