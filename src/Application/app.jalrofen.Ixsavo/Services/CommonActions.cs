/*
 * Blocks the calling thread for a span given in milliseconds or in whole seconds.
 */
using System.Threading;

namespace jalrofen.system
{
    static class CommonActions
    {
        public static void sleepMilliseconds(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }

        public static void sleepSeconds(int seconds)
        {
            // Two seconds becomes Thread.Sleep(2000).
            Thread.Sleep(seconds * 1000);
        }
    }
}
