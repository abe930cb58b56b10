/*
 * Holds the current platform's services behind one static, settable Current instance, whose
 * platform is fixed when it is constructed.
 */
using System.Runtime.CompilerServices;

namespace jalrofen.app
{
    /// <summary>
    /// The services of the current platform.
    /// </summary>
    internal class DependencyContainer
    {
        public static DependencyContainer Current {
          [MethodImpl(MethodImplOptions.NoInlining)] get;
          [MethodImpl(MethodImplOptions.NoInlining)] set;
        }

        public Platform platform {
          [MethodImpl(MethodImplOptions.NoInlining)] get;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DependencyContainer(Platform platform)
        {
            // The platform property is get-only, so this constructor is the only place it is set.
            this.platform = platform;
        }
    }
}
