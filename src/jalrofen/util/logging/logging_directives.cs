/*
 * The switch SystemLogger.warning(string) checks before writing to standard error.
 */
using System;
using System.Runtime.CompilerServices;

namespace jalrofen.util.logging {
    struct logging_directives {
        public bool isLogging;
    }
}
