using System.Runtime.CompilerServices;

namespace jalrofen.util.config {
    static class BuildConfiguration {
        internal static bool isDebug {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                #if DEBUG
                return true;
                #else
                return false;
                #endif
            }
        }
        internal static bool isUnitTest {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                #if UNIT_TEST
                return true;
                #elif UNITY_5_3_OR_NEWER  
                return true;
                #else
                return false;
                #endif
            }
        }
    }
}
