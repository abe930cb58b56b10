using System;
using System.Runtime.CompilerServices;
using AppKit;

namespace jalrofen.app
{
    /// <summary>
    /// Invokes a closure on the main thread (at once when called from it).
    /// </summary>
    internal struct main_thread_closure_invoker
    {
    }
}
