/*
 * Wraps the C# lock statement with bookkeeping. For each Lockable it counts threads waiting for
 * the lock and holds in progress, in two static dictionaries guarded by one static object. mutex
 * moves each call through requested, obtained and released in that order, and the release step
 * runs in finally so a throwing action still leaves the counts right. lockproc and lockpread use
 * one static Lockable, so all of those calls exclude each other across the program.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using jalrofen.util.logging;

namespace jalrofen.system
{
    class LockUtils
    {
        /// <summary>
        /// The key is the Lockable and the value is its count with a nickname; an entry is removed
        /// when its count returns to 0.
        /// </summary>
        private static readonly Dictionary<object, Tuple<int, string>> pendingLockRequests = new Dictionary<object, Tuple<int, string>>();
        private static readonly Dictionary<object, Tuple<int, string>> locksInFlight = new Dictionary<object, Tuple<int, string>>();
        private static readonly object staticLockObject = new object();
        private static readonly Lockable procLock = new Lockable("lockproc");

        /// <summary>Runs the procedure under the shared procedure lock.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void lockproc(Action action) => mutex(procLock, action);

        /// <summary>Reads under the shared procedure lock.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void lockpread(Action read) => mutex(procLock, read);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T lockpread<T>(Func<T> read)
        {
            T value = default(T);
            mutex(procLock, () => value = read());
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
        public static void mutex(Lockable o, Action action)
        {
            // Example with two threads on one Lockable: pending becomes 2. The first obtains it
            // (pending 1, held 1) and releases it (held entry removed), then the second obtains it
            // (pending entry removed, held 1).
            _lockBeingRequested(o);
            // Locks the Lockable object itself, so mutex calls on the same instance exclude each
            // other. The lock is reentrant, so a nested call on the same thread counts 2 holds.
            lock (o)
            {
                _lockObtained(o);
                try
                {
                    action();
                }
                finally
                {
                    // This runs before the lock block is left, so the held count drops before
                    // another waiter can take the lock.
                    _lockBeingReleased(o);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void _lockBeingRequested(Lockable o)
        {
            lock (staticLockObject)
            {
                update(pendingLockRequests, o, "", 1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void _lockObtained(Lockable o)
        {
            lock (staticLockObject)
            {
                update(pendingLockRequests, o, "", -1);
                update(locksInFlight, o, "", 1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void _lockBeingReleased(Lockable o)
        {
            lock (staticLockObject)
            {
                update(locksInFlight, o, "", -1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void update(Dictionary<object, Tuple<int, string>> dict, object key, string nickname, int delta)
        {
            if (dict.ContainsKey(key))
            {
                Tuple<int, string> record = dict[key];
                // Every caller passes an empty nickname, so this always holds.
                Debug.Assert(nickname == record.Item2);
                record = new Tuple<int, string>(record.Item1 + delta, nickname);
                var v = record.Item1;
                // A count of 0 removes the entry rather than keeping a zero; any other result must
                // stay positive.
                if (0 == v)
                {
                    dict.Remove(key);
                    return;
                }
                else DebugAssert.mustBeTrue(v > 0);
                dict[key] = record;
            }
            else if (delta != 0)
            {
                // Only a missing key with a nonzero change creates an entry.
                dict[key] = new Tuple<int, string>(delta, nickname);
            }
        }
    }
}
