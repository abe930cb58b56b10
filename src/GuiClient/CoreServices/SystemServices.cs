/*
 * Base of the platform system services. Subclasses supply settings storage and asset access, while
 * sleeping the current thread and asking whether a debugger is attached are done here for every
 * platform.
 */
using System;
using System.IO;
using jalrofen.util;
using jalrofen.util.logging;
using System.Runtime.CompilerServices;

namespace jalrofen.system
{
    abstract class AbstractSystemServices : IS
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public abstract String[] listStoreKeys();
        [MethodImpl(MethodImplOptions.NoInlining)]
        public abstract void StoreString(String key, String value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public abstract String LoadString(String key);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Sleep(Int32 milliseconds) { System.Threading.Thread.Sleep(milliseconds); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public abstract Stream OpenAssetFileStream(String path);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public abstract Boolean tryOpenAssetFileStream(String path, out Stream stream);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public abstract String[] listAssets(String path);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean isDebuggerAttached() => System.Diagnostics.Debugger.IsAttached;
    }
}
