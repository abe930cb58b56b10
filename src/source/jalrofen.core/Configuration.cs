/*
 * Holds the app's tunable settings: the compatibility version, bucket and review-wait constants,
 * persistence keys, font families and sizes, transition and physics values, and icon font
 * descriptors. Most values are copied from Platform.Current, either at construction or when the
 * type is initialized. A platform must therefore be installed first, and later platform changes do
 * not reach values already copied. A shared instance is reached through the static Current
 * property.
 */
using System;
using System.Runtime.CompilerServices;
using jalrofen.core;
using jalrofen.core.app;
using jalrofen.core.execution;
using jalrofen.drawing;
using jalrofen.vectors;

namespace jalrofen.app
{
  internal class Configuration
  {
    private static Configuration current;
    private readonly bool enableTimerLogging;
    /// <summary>
    /// A const of the Constants.Version enum, whose members are declared in release order.
    /// </summary>
    internal const Constants.Version CompatibilityVersion = Constants.Version.v5_8_0;
    internal static string AnalyticsEndpoint;
    public const string DefaultBucket = "api.deflection.example";
    private bool enableAnimations = true;
    /// <summary>
    /// Field initializers run before the constructor body, so both font fields take the platform's
    /// families as soon as an instance is created.
    /// </summary>
    private string fontFamily = Platform.Current.configuration.fontFamily;
    private string fontFamilyBold = Platform.Current.configuration.fontFamilyBold;
    internal int TransitionLength;
    internal double FallingTransitionLength;
    internal double dTMultiplier;
    internal double WallCollisionDamping;
    public const int daysToWaitBeforeReviewRequest = 1;

    internal static Configuration Current {
      [MethodImpl(MethodImplOptions.NoInlining)] get => current;
      [MethodImpl(MethodImplOptions.NoInlining)] set => current = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Configuration()
    {
      // Copied once; later changes to the platform configuration do not reach this instance.
      enableTimerLogging = Platform.Current.configuration.enableTimersLogging;
    }

    /// <summary>
    /// Static initializers run once, when the type is first initialized. A debugger attached after
    /// that point does not turn logging on.
    /// </summary>
    internal static bool EnableLogging {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    } = Platform.Current.IS.isDebuggerAttached();

    /// <summary>
    /// Neither initialized nor assigned here, so it reads false.
    /// </summary>
    internal bool EnableLockLogging {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    internal bool EnableAnimations {
      [MethodImpl(MethodImplOptions.NoInlining)] get => enableAnimations;
      [MethodImpl(MethodImplOptions.NoInlining)] set => enableAnimations = value;
    }


    internal static bool IsReleaseConfiguration {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    } = true;

    /// <summary>
    /// The product enum's name from ToString, fixed at type initialization.
    /// </summary>
    internal static string UserSettingsKey {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    } = (Platform.Current.product).ToString();

    internal string lPersistenceKey {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    } = "defl5_l";

    internal string pnPersistenceKey {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    } = "defl5_pn";

    internal string nPersistenceKey {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    } = "defl5_n";

    internal string glPresistenceKey {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    } = "defl5_gl";

    /// <summary>
    /// No separator is inserted, so the analytics endpoint must already end with one; an endpoint
    /// ending in a slash gives "…/intl_persistence".
    /// </summary>
    public static string persistenceServiceEndpoint {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    } = $"{Platform.Current.thirdPartyAnalytics.endpoint}intl_persistence";

    internal int MillisecondsPerFrame {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    } = Platform.Current.configuration.millisecondsPerFrame;

    internal float XSmallFontSize {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    } = Platform.Current.configuration.XSmallFontSize;

    /// <summary>
    /// Carries the same value as XSmallFontSize.
    /// </summary>
    [Obsolete]
    internal float SmallFontSize {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    } = Platform.Current.configuration.XSmallFontSize;

    /// <summary>
    /// The platform sizes shift one step. MediumFontSize takes the platform's LargeFontSize, and
    /// both LargeFontSize and XLargeFontSize take its XLargeFontSize.
    /// </summary>
    internal float MediumFontSize {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    } = Platform.Current.configuration.LargeFontSize;

    internal float LargeFontSize {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    } = Platform.Current.configuration.XLargeFontSize;

    internal float XLargeFontSize {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    } = Platform.Current.configuration.XLargeFontSize;

    internal string FontFamily {
      [MethodImpl(MethodImplOptions.NoInlining)] get => fontFamily;
      // Also replaces FontFamilyBold with the name plus " Bold", so "Serif" gives "Serif Bold". To
      // use a different bold face, set FontFamilyBold after this.
      [MethodImpl(MethodImplOptions.NoInlining)] set {
        fontFamily = value;
        FontFamilyBold = $"{value} Bold";
      }
    }

    internal string FontFamilyBold {
      [MethodImpl(MethodImplOptions.NoInlining)] get => fontFamilyBold;
      [MethodImpl(MethodImplOptions.NoInlining)] set => fontFamilyBold = value;
    }

    /// <summary>
    /// These getter-only transition and velocity properties are not assigned in this class, so they
    /// read 0.
    /// </summary>
    internal int FastTransitionLength {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    internal int SlowTransitionLength {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    internal int XSlowTransitionLength {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    internal double UIViewTransition {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    /// <summary>
    /// Points along negative y with magnitude 981.
    /// </summary>
    internal Vector Gravity {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    } = new Vector(0f, -981.0);

    internal double MaxIntegratedVelocity {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    /// <summary>
    /// Each descriptor pairs a per-platform font name with the font's file name.
    /// </summary>
    public static font_handle fontAwesomeFont {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    } = new font_handle
    {
      iosName = "Font Awesome 5 Free-Solid-900",
      windowsName = "Font Awesome 5 Free Solid",
      fileName = "fa-solid-900.ttf",
    };

    public static font_handle fontAwesomeBrandsFont {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    } = new font_handle
    {
      iosName = "Font Awesome 5 Brands-Regular-400",
      windowsName = "Font Awesome 5 Brands",
      fileName = "fa-brands-400.ttf",
    };

        /// <summary>
        /// An explicit static constructor, even an empty one, makes the static initializers above
        /// run when the type is first used rather than at an earlier point the runtime picks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Configuration()
    {
    }
  }
}
