using System;
using System.Runtime.CompilerServices;

namespace jalrofen.system
{
    /// <summary>
    /// The platform's system services: the key-value store, the bundled assets and the process.
    /// </summary>
    interface IS
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void StoreString(String key, String value);
        /// <summary>
        /// The key is the one given to StoreString; what an unknown key gives back is up to the
        /// implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        String LoadString(String key);
        [MethodImpl(MethodImplOptions.NoInlining)]
        Boolean isDebuggerAttached();
    }
}
