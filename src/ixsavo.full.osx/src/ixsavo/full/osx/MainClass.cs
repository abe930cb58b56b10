/*
 * Starts the macOS app by initializing AppKit and running its main loop inside
 * AnalyticsUtils.wrapMainMethod.
 */
using AppKit;
using jalrofen.analytics;
using System.Runtime.CompilerServices;

namespace ixsavo.full.osx {
    static class MainClass {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Main(string[] args) {
            AnalyticsUtils.wrapMainMethod(() => {
                NSApplication.Init();
                NSApplication.Main(args);
            });
        }
    }
}
