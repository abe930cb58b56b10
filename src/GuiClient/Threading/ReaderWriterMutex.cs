using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace jalrofen.system
{
    partial class ReaderWriterMutex
    {
        private readonly ReaderWriterLockSlim _lock;
        private int TimeOutMillisecondsPrivate;
        public int TimeOutMilliseconds { set { TimeOutMillisecondsPrivate = value; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReaderWriterMutex() {
            _lock = new ReaderWriterLockSlim();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void read(Action a) {
            try {
                queueImplicitLockOrThrow(() => _lock.TryEnterReadLock(TimeOutMillisecondsPrivate));
                a();
            }
            finally {
                _lock.ExitReadLock();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void write(Action a) {
            try {
                queueImplicitLockOrThrow(() => _lock.TryEnterWriteLock(TimeOutMillisecondsPrivate));
                a();
            }
            finally {
                _lock.ExitWriteLock();
            }
        }
    }
}
