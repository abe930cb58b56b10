/*
 * Holds the running platform as one static instance, along with the per-platform data the rest of
 * the program reads through it. That data is a configuration record of paths, fonts, frame timing
 * and flags, plus the product, its version and several service objects. Subclasses fill these
 * properties through their protected setters and install themselves through the protected Current
 * setter. That setter also replaces Proxy's closure invoker and builds a new DependencyContainer.
 * Configuration's static initializers read Platform.Current, so a platform must be installed
 * before Configuration is first touched.
 */
using System.Runtime.CompilerServices;
using jalrofen.core;
using jalrofen.core.app;
using jalrofen.core.config;
using jalrofen.core.geometry;
using jalrofen.drawing;
using jalrofen.vectors;

namespace jalrofen.app
{
    internal abstract class Platform
    {
        /// <summary>
        /// Backing field for Current. It is null until a subclass assigns Current, and reading
        /// members through Current before then throws.
        /// </summary>
        private static Platform current;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Platform()
        {
        }

        /// <summary>
        /// Abstract, so each platform supplies its own record. A struct comes back by value, so
        /// callers get a copy, not the platform's stored data.
        /// </summary>
        public abstract platform_configuration configuration
        {
          [MethodImpl(MethodImplOptions.NoInlining)] get;
        }

        public static Platform Current {
          // The field is stored first so that the DependencyContainer built two lines down
          // receives the new platform. Every assignment replaces the static invoker and the
          // container.
          [MethodImpl(MethodImplOptions.NoInlining)] protected set {
                current = value;
                Proxy.listenerClosureInvoker = new main_thread_closure_invoker();
                DependencyContainer.Current = new DependencyContainer(current);
            }
            [MethodImpl(MethodImplOptions.NoInlining)] get => current;
        }

        public IxtaroProduct product {
          [MethodImpl(MethodImplOptions.NoInlining)] get;
          [MethodImpl(MethodImplOptions.NoInlining)] protected set;
        }

        public string productVersion {
          [MethodImpl(MethodImplOptions.NoInlining)] get;
          [MethodImpl(MethodImplOptions.NoInlining)] protected set;
        }

        public jalrofen.system.IS IS {
          [MethodImpl(MethodImplOptions.NoInlining)] get;
          [MethodImpl(MethodImplOptions.NoInlining)] protected set;
        }

        public jalrofen.drawing.IG IG {
          [MethodImpl(MethodImplOptions.NoInlining)] get;
          [MethodImpl(MethodImplOptions.NoInlining)] protected set;
        }

        public IDevice Device {
          [MethodImpl(MethodImplOptions.NoInlining)] get;
          [MethodImpl(MethodImplOptions.NoInlining)] protected set;
        }

        public IUIFramework UIFramework {
          [MethodImpl(MethodImplOptions.NoInlining)] get;
          [MethodImpl(MethodImplOptions.NoInlining)] protected set;
        }

        public ThirdPartyAnalytics thirdPartyAnalytics {
          [MethodImpl(MethodImplOptions.NoInlining)] get;
          [MethodImpl(MethodImplOptions.NoInlining)] protected set;
        }

      }

    /// <summary>
    /// Plain value record of platform settings. Until set, its strings are null, its sizes and
    /// millisecondsPerFrame are zero, and its flags are false.
    /// </summary>
    public struct platform_configuration
    {
        private string appDataPath_v;
        private string persistencePathPrefix_v;

        public string appDataPath {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => appDataPath_v;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => appDataPath_v = value;
        }

        public string persistencePathPrefix {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => persistencePathPrefix_v;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => persistencePathPrefix_v = value;
        }

        /// <summary>
        /// Both families seed Configuration's private font fields when a Configuration is
        /// constructed.
        /// </summary>
        public string fontFamily { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string fontFamilyBold { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// The sizes are read by Configuration's font size properties.
        /// </summary>
        public float XSmallFontSize { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public float LargeFontSize { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public float XLargeFontSize { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Becomes Configuration.MillisecondsPerFrame.
        /// </summary>
        public int millisecondsPerFrame { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Copied once by the Configuration constructor.
        /// </summary>
        public bool enableTimersLogging { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Checked by Presentation's constructor to decide whether to subscribe to dark mode
        /// changes.
        /// </summary>
        public bool supportsDarkMode { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
