/*
 * A named object to lock on. mutex and withLock both go through LockUtils.mutex, which locks this
 * instance and records it in the lock counts.
 */
using System;
using System.Runtime.CompilerServices;
using jalrofen.util.logging;

namespace jalrofen.system
{
    class Lockable
    {
        private readonly string nickname;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Lockable(string nickname)
        {
            this.nickname = nickname;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void mutex(Action a)
        {
            LockUtils.mutex(this, a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void withLock(Action a) => mutex(a);
    }
}
