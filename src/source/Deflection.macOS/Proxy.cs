using System.Runtime.CompilerServices;

namespace jalrofen.app
{
    /// <summary>
    /// Where listeners' closures are invoked; the platform installs the main-thread invoker.
    /// </summary>
    internal static class Proxy
    {
        public static main_thread_closure_invoker listenerClosureInvoker {
          [MethodImpl(MethodImplOptions.NoInlining)] get;
          [MethodImpl(MethodImplOptions.NoInlining)] set;
        }
    }
}
