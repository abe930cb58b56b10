/*
 * Keeps a running sum and count per tag, guarded by a reader-writer mutex, with a public clearing
 * threshold that starts at 100.
 */
using System.Collections.Generic;
using jalrofen.app;
using jalrofen.util.logging;
using ixsavo;

namespace jalrofen.utils
{
    class Accumulator
    {
        /// <summary>
        /// A struct value read from a dictionary is a copy, so an updated sum or count only takes
        /// effect once it is written back under its key.
        /// </summary>
        private struct accumulated_value
        {
            public double sum;
            public int count;
        }

        readonly Dictionary<string, accumulated_value> values = new Dictionary<string, accumulated_value>();

        public int ClearingThreshold = 100;

        readonly jalrofen.system.ReaderWriterMutex rwMutex =
                new jalrofen.system.ReaderWriterMutex(new jalrofen.system.ReaderWriterMutex.Configuration(escalateWriter: false));

        public void add(string tag, double value) { }
    }
}
