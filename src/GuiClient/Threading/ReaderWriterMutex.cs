/*
 * Wraps ReaderWriterLockSlim so that an action runs while a read or write lock is held, with the
 * lock released in finally even when the action throws. Entry waits up to TimeOutMilliseconds,
 * infinite by default, and throws TimeoutException when the lock is not had in time. The perform
 * methods run the action directly when the current thread already holds a suitable lock.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace jalrofen.system
{
    partial class ReaderWriterMutex
    {
        private readonly ReaderWriterLockSlim _lock;
        private int TimeOutMillisecondsPrivate;
        /// <summary>
        /// Takes effect on later acquisitions: -1 waits forever, 0 tries once, and any other
        /// negative value makes TryEnter throw ArgumentOutOfRangeException.
        /// </summary>
        public int TimeOutMilliseconds { set { TimeOutMillisecondsPrivate = value; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReaderWriterMutex() {
            // The parameterless ReaderWriterLockSlim does not allow recursion, so a thread
            // entering a lock it already holds gets LockRecursionException.
            _lock = new ReaderWriterLockSlim();
            TimeOutMillisecondsPrivate = Timeout.Infinite;
        }

        // How the mutex is made: whether a thread holding the lock may take it again (escalate from reading to writing).
        internal class Configuration {
            public readonly bool escalateWriter;
            public Configuration(bool escalateWriter) { this.escalateWriter = escalateWriter; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReaderWriterMutex(Configuration configuration) {
            _lock = new ReaderWriterLockSlim(configuration.escalateWriter ? LockRecursionPolicy.SupportsRecursion : LockRecursionPolicy.NoRecursion);
            TimeOutMillisecondsPrivate = Timeout.Infinite;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void read(Action a) {
            // Entry happens before the try, so a failed entry never calls ExitReadLock on a lock
            // that is not held.
            queueImplicitLockOrThrow(() => _lock.TryEnterReadLock(TimeOutMillisecondsPrivate));
            try {
                a();
            }
            finally {
                _lock.ExitReadLock();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void write(Action a) {
            queueImplicitLockOrThrow(() => _lock.TryEnterWriteLock(TimeOutMillisecondsPrivate));
            try {
                a();
            }
            finally {
                _lock.ExitWriteLock();
            }
        }

        // Takes the lock with the given attempt; throws when it cannot be had within the timeout.
        [MethodImpl(MethodImplOptions.NoInlining)]
        void queueImplicitLockOrThrow(Func<bool> tryEnter) {
            if (!tryEnter()) {
                throw new TimeoutException($"lock not obtained within {TimeOutMillisecondsPrivate} ms");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void performReadSynchronously(Action a) {
            // Example: inside write(a), calling performReadSynchronously(b) runs b at once,
            // whereas read(b) there would try to enter the lock again.
            if (_lock.IsReadLockHeld || _lock.IsWriteLockHeld) a();
            else read(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void performWriteSynchronously(Action a) => write(a);

        // Runs under the write lock, or directly when this thread already holds it.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void performWriteSynchronouslyIfLocked(Action a) {
            // Only a held write lock counts here; a thread holding just a read lock goes through
            // write.
            if (_lock.IsWriteLockHeld) a();
            else write(a);
        }
    }
}
