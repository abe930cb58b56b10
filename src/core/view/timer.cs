/*
 * Times actions and keeps running per-tag averages of their durations. timer.timed logs the start,
 * runs the action, logs the elapsed seconds and passes them to one static Accumulator. Under a
 * write lock, the Accumulator adds the sample to its tag's sum and count, then traces the average
 * for every tag. When any tag passes ClearingThreshold samples, a warning is logged and all tags
 * are reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.util.logging;

namespace jalrofen.apps.diagnostics {
    class Accumulator {
        private struct accumulated_value {
            public double sum;
            public int count;
        }

        private readonly Dictionary<string, accumulated_value> values = new Dictionary<string, accumulated_value>();
        /// <summary>
        /// With the default of 100, the 101st sample for a tag triggers the reset, and the trace
        /// that follows lists no tags.
        /// </summary>
        public int ClearingThreshold = 100;
        private readonly jalrofen.system.ReaderWriterMutex rwMutex = new jalrofen.system.ReaderWriterMutex();

        public void add(string tag, double value) {
            rwMutex.write(() => {
                if (!values.ContainsKey(tag)) {
                    // A new tag starts from a zeroed sum and count.
                    values[tag] = default;
                }

                accumulated_value acc = values[tag];

                acc.sum += value;
                acc.count++;

                // The struct was copied out of the dictionary, so it must be stored back for the
                // update to stick.
                values[tag] = acc;

                if (acc.count > ClearingThreshold) {
                    TraceLogging.warning($"dirty timer: {tag}", new[] {"Timing"});

                    values.Keys.ToList().ForEach(k => {
                        values.Remove(k);
                    });
                }

                // Each average is sum divided by count, e.g. samples of 0.2 and 0.4 give 0.3 sec.
                string stats = values.Select(kv => $"{kv.Key} {kv.Value.sum/kv.Value.count} sec").collate("; ");

                TraceLogging.trace($"accumulated timing: {stats}", new[] { "Timing" });
            });
        }
    }

    class timer {
        private static readonly Accumulator Accumulator = new Accumulator();

        public static void timed(string tag, Action action, LoggingLevel LoggingLevel = LoggingLevel.DEBUG) {
            DateTime start = DateTime.Now;
            TraceLogging.log(LoggingLevel, $"start operation: {tag}", new[] { "Timing" });
            // If the action throws, the exception propagates and nothing is logged or accumulated
            // for that run.
            action();
            processEnd(tag, LoggingLevel, DateTime.Now - start);
        }

        /// <summary>
        /// Runs the function only to time it; its result is discarded.
        /// </summary>
        public static void timed<T>(string tag, Func<T> action, LoggingLevel LoggingLevel = LoggingLevel.DEBUG) {
            void _action() {
                action();
            }

            timed(tag, _action, LoggingLevel);
        }

        private static void processEnd(string tag, LoggingLevel LoggingLevel, TimeSpan timespan) {
            TraceLogging.log(LoggingLevel, $"operation timing: {tag} - {timespan.TotalSeconds} sec", new[] { "Timing" });
            Accumulator.add(tag, timespan.TotalSeconds);
        }

    }
}
