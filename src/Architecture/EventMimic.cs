using System;
using AppKit;

namespace jalrofen.system
{
    /// <summary>
    /// An event raised by the app's machinery (a queue got done with a callback); a call can also be asked for once the main loop is quiet.
    /// </summary>
    class EventMimic
    {
        internal static readonly EventMimic system = new EventMimic();

        public event Action triggered;

        public void trigger()
        {
            triggered?.Invoke();
        }

        public void requestCallOnQuiet()
        {
            NSApplication.SharedApplication.BeginInvokeOnMainThread(trigger);
        }
    }
}
