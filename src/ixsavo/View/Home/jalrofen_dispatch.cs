using System;
using System.Threading.Tasks;
using AppKit;

namespace jalrofen
{
    // Runs work on the main thread (waiting for it) or on a new thread.
    static class jalrofen_dispatch
    {
        public static void sync(Action action) => NSApplication.SharedApplication.InvokeOnMainThread(action);

        public static void StartOnNewThread(Action action) => Task.Run(action);
    }
}
