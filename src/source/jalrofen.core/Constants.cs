/*
 * Shared constants: touch sizes, a tablet width, provider identifiers, and the Version enum of
 * releases. It also holds two tables of settings keys, one for an older store layout and one for
 * the current layout. The class is abstract with a protected constructor, so it is not
 * instantiated directly and is used through its statics.
 */
using System;
using System.Runtime.CompilerServices;
using jalrofen.core.geometry;

namespace jalrofen.app
{
  internal abstract class Constants
  {
    /// <summary>
    /// Starts empty and is not readonly, so other code can replace it at run time.
    /// </summary>
    public static string UserSettingsBaseKey = "";
    /// <summary>
    /// Half of MinimumTouchSize, 22.0, kept as a double.
    /// </summary>
    public const double HalfMinimumTouchSize = 44.0 / 2;
    public const float MinimumTouchSize = 44f;
    public const int IpadMiniWidth = 768;
    public const string IXTARO_PROVIDER_ID = "YOUR_PROVIDER_ID";
    public const string IXTARO_AFFILIATE_ID = "YOUR_AFFILIATE_ID";

    /// <summary>
    /// Underlying values start at 0 for v2_x_x and rise by one per member, so v5_8_0 is 37.
    /// Inserting a member mid-list shifts every later value.
    /// </summary>
    internal enum Version
    {
      v2_x_x,
      v3_x_x,
      v3_3_0,
      v3_3_4,
      v4_0_0,
      v4_0_1,
      v4_0_2,
      v4_0_3,
      v4_0_4,
      v4_0_5,
      v4_1_0,
      v4_1_1,
      v4_2_0,
      v4_2_3,
      v4_2_4,
      v4_2_5,
      v4_2_6,
      v4_2_7,
      v5_0_0,
      v5_0_1,
      v5_1_0,
      v5_2_0,
      v5_2_1,
      v5_3_0,
      v5_3_1,
      v5_4_0,
      v5_5_0,
      v5_5_1,
      v5_5_2,
      v5_5_3,
      v5_5_4,
      v5_5_5,
      v5_5_6,
      v5_6_0,
      v5_6_1,
      v5_7_0,
      v5_7_1,
      v5_8_0,
      v5_8_1,
      v5_8_2
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected Constants()
    {
    }

    /// <summary>
    /// Holds 19 entries, beginning with an empty string. The two tables are not index-aligned:
    /// useTouchUI is at index 3 here and at index 2 in settingsStoreKeys.
    /// </summary>
    public static string[] settingsLegacyStoreKeys {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    } = new string[19] {
        "", "jalrofenDualCoordinateSystemEnabledDefaultsKey", "useColorfulStyle", "useTouchUI", "FlipHeadersIsEnabledDefaultsKey", "numberOfLaunchesDefaultsKey", "delayedReviewPromptDefaultsKey", "screenDimensionsDefaultsKey", "VibrateDefaultsKey", "hasBeenOpenedBeforePostToIOSSettingsDefaultsKey",
        "useCompactFonts", "nextScreenDimensionsDefaultsKey", "currentScreenDimensionsDefaultsKey", "flipMomentDiagramVisuallyDefaultsKey", "gridControlDefaultsKey", "hmContourEnabledDefaultsKey", "areBorderDotsHiddenDefaultsKey", "areOverlaysHiddenDefaultsKey", "areOverlayDotsHiddenDefaultsKey"
      };

    /// <summary>
    /// Holds 18 entries. There is no setter, but the array's elements can still be replaced through
    /// the returned reference.
    /// </summary>
    public static string[] settingsStoreKeys {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    } = new string[18] {
      "forceTouchDiagram", "adaptiveColor", "useTouchUI", "hasLaunchedBefore", "numberOfLaunchesDefaultsKey", "delayedReviewPromptDefaultsKey", "screenDimensionsDefaultsKey", "useHaptics", "hasBeenOpenedBeforePostToIOSSettingsDefaultsKey", "useSmallFonts",
      "currentScreenDimensionsDefaultsKey", "flipMomentDiagramVisuallyDefaultsKey", "gridControlDefaultsKey", "hmContourEnabledDefaultsKey", "areBorderDotsHiddenDefaultsKey", "areOverlaysHiddenDefaultsKey", "areOverlayDotsHiddenDefaultsKey", "appFirstLaunchDate"
    };
  }
}
