/*
 * Creates a directory, including any missing parents, only when it does not already exist.
 */
using System.IO;
using System.Runtime.CompilerServices;

namespace jalrofen.util {
    public static class FileSystem {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ensurePath(string path) {
            if(!Directory.Exists(path)) {
                Directory.CreateDirectory(path);
            }
        }
    }
}
