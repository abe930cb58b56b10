/*
 * Checks a condition and, when it fails, builds an exception through the factory given at
 * construction, unless one is passed in. It then queues a crash report under the event name
 * Conditions and throws the exception. Each public check passes its own stack adjustment to
 * _throw, which adds 2 and hands the sum to the factory as a skip count. The reporter must be set
 * before any check fails; with none set, the report call throws NullReferenceException in place of
 * the intended exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.util.logging;

namespace jalrofen.system
{
    class AssertHelper
    {
        private readonly Func<string, int, Exception> exceptionFactory;
        private IExceptionReporter exceptionReporterObject;
        public IExceptionReporter exceptionReporter { set { exceptionReporterObject = value; } }
        /// <summary>
        /// Starts true and has no setter here, so every failed check throws after reporting.
        /// </summary>
        private bool isThrowingEnabled = true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal AssertHelper(Func<string, int, Exception> exceptionFactory)
        {
            this.exceptionFactory = exceptionFactory;
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
        internal void isNull(object o,
            string message = "Expected null but found {0}",
            int additionalStackAdjustment = 0,
            string code = null)
        {
            // string.Format fills {0} with o, so a custom message may use only the placeholder
            // {0}; a {1} would throw FormatException instead.
            if (o == null) return;
            _throw(string.Format(message, o),
                additionalStackAdjustment: additionalStackAdjustment + 1, code: code);
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
        internal void notNull(object o,
            string message = "Expected a value but found null",
            int additionalStackAdjustment = 0,
            string code = null)
        {
            if (o != null) return;
            _throw(message, additionalStackAdjustment: additionalStackAdjustment + 1, code: code);
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
        internal void equals<T>(T expected, T actual,
            string message = "Expected {0} but found {1}",
            int additionalStackAdjustment = 0,
            string code = null)
        {
            // Uses T's default equality, so a reference type without an Equals override compares
            // by reference. In the message, expected fills {0} and actual fills {1}.
            if (EqualityComparer<T>.Default.Equals(expected, actual)) return;
            _throw(string.Format(message, expected, actual),
                additionalStackAdjustment: additionalStackAdjustment + 1, code: code);
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
        internal void equalsWithOrder<T>(IEnumerable<T> expected, IEnumerable<T> actual, IEqualityComparer<T> comparer)
        {
            // A null comparer makes SequenceEqual use the default equality. On failure both
            // sequences are enumerated again to print them, and no code is reported.
            if (expected.SequenceEqual(actual, comparer)) return;
            _throw($@"Expected:
[{string.Join(", ", expected)}]
To equal:
[{string.Join(", ", actual)}]
in order");
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
        internal void onlyOneIsTrue(bool a, bool b, string message = "Only one value should be true")
        {
            // Passes only when exactly one value is true: true,false passes, while true,true and
            // false,false both fail.
            if (a != b) return;
            _throw(message, additionalStackAdjustment: 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
        internal void atMostOneIsTrue(bool a, bool b, string message = "Only one value should be true", string code = null)
        {
            // Fails only when both values are true; unlike onlyOneIsTrue, false,false passes.
            if (a && b)
                _throw(message, additionalStackAdjustment: 1, code: code);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void assertedIf(bool test, Action action, string message = "Value is true", string code = null)
        {
            // This is the inverse of an assertion: it fails when test is true.
            if (test)
                _throw(message, additionalStackAdjustment: 0, code: code);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void thisNeverHappens(string message = "This never happens, seriously.", string code = null)
        {
            _throw(message, additionalStackAdjustment: 1, code: code);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void thisNeverHappens(Exception exception)
        {
            // Reports and throws this exception object itself; the factory is not used.
            _throw(exception.Message, exception, additionalStackAdjustment: 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
        private void _throw(
            string message,
            Exception exceptionOverride = null,
            int additionalStackAdjustment = 1,
            string code = null,
            LoggingLevel? level = null)
        {
            // Example: notNull with the default adjustment passes 1 here, so the factory receives
            // 3.
            Exception e = exceptionOverride == null
                ? exceptionFactory(message, additionalStackAdjustment + 2)
                : exceptionOverride;

            // The report is queued before the throw, so it is sent even when the caller catches
            // the exception.
            exceptionReporterObject.report(
            nameof(Conditions), new jalrofen.analytics.excrep {
                mssg = message,
                code = code,
                exce = Admin.ExceptionFormat(e) });

            if (isThrowingEnabled) throw e;

            SystemLogger.logger.warning(e, message, enableRethrowing: isThrowingEnabled, loglevel: level);
        }
    }
}
