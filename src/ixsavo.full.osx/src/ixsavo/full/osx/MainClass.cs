using AppKit;
using System.Runtime.CompilerServices;

namespace ixsavo.full.osx {
    static class MainClass {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Main(string[] args) {
            NSApplication.Init();
            NSApplication.Main(args);
        }
    }
}
