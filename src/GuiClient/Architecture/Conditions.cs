/*
 * Holds the four shared AssertHelper instances, which differ only in the exception type their
 * factory builds; only defensive hands the stack skip count on to its exception. JalrofenException
 * is a base exception that stores a skip count subclasses can set and returns the base stack trace
 * unchanged.
 */
using System;
using System.Runtime.CompilerServices;

namespace jalrofen.system
{
    static class Conditions
    {
        internal static readonly AssertHelper assert = new AssertHelper((message, stackTraceSkipCount) => new AssertException(message));
        internal static readonly AssertHelper defensive = new AssertHelper((message, stackTraceSkipCount) => new DefensiveException(message, stackTraceSkipCount: stackTraceSkipCount));
        internal static readonly AssertHelper sanity = new AssertHelper((message, stackTraceSkipCount) => new SanityException(message));
        internal static readonly AssertHelper delayed = new AssertHelper((message, stackTraceSkipCount) => new DelayedException(message));
    }

    class JalrofenException : Exception
    {
        private int stackTraceSkipCountPrivate;
        protected virtual int stackTraceSkipCount { set { stackTraceSkipCountPrivate = value; } }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected JalrofenException(string message) : base(message) { }

        public override string StackTrace { [MethodImpl(MethodImplOptions.NoInlining)] get { return base.StackTrace; } }
    }
}
