/*
 * Holds the shared visual metrics for the app's screens: scaled lengths, margins, row heights,
 * pens, a dash pattern, colors and fonts. The constructor reads the platform's current device once
 * and may hook a dark-mode handler. It then derives the stored lengths from the device's default
 * scale in a fixed order, where later values read earlier ones. Derived classes supply
 * activityProps and may override Background, Foreground and the selection colors, while the other
 * foreground variants simply return Foreground.
 */
using System.Runtime.CompilerServices;
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.core.taxonomy;
using jalrofen.core.persistence;
using jalrofen.core.geometry;
using jalrofen.drawing;

namespace jalrofen.app
{
  internal abstract partial class Presentation
  {
    /// <summary>
    /// Backing store for the static Current setter; holds one instance as the app's current
    /// presentation.
    /// </summary>
    private static Presentation current;
    /// <summary>
    /// Backing field for device, first filled in the constructor. Replacing it later through the
    /// setter does not recompute any scaled value already derived from the old device.
    /// </summary>
    private IDevice device_persistedDataCache;
    private readonly theme base_lightThemeAlpha;
    private readonly double smallScreenBreakpoint_persistedDataCache;
    private readonly double wideFrameBreakpoint_persistedDataCache;
    /// <summary>
    /// Single-precision fractions, computed in float arithmetic: about 0.3333 and 0.6667.
    /// </summary>
    private const float ONE_THIRD = 1f / 3;
    private const float TWO_THIRDS = 2f / 3;

    /// <summary>
    /// Each derived presentation must supply its own activity properties.
    /// </summary>
    public abstract activity_props activityProps {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected Presentation()
    {
      // The dark-mode handler is hooked only when the platform configuration reports dark-mode
      // support.
      if (Platform.Current.configuration.supportsDarkMode)
      {
        // The loop publishes once for each value from the subscribe result down to zero,
        // inclusive. A result of 2 gives three publish calls, and a negative result gives none.
        for (int lx = Platform.Current.Device.subscribe(handleDarkModeDidChange); lx >= 0; --lx)
          Platform.Current.Device.publish(handleDarkModeDidChange);
      }
      // Must run before the scaled values below, because each of them reads device.defaultScale.
      device_persistedDataCache = Platform.Current.Device;
      // The breakpoints are fixed numbers that do not depend on the device's scale.
      smallScreenBreakpoint_persistedDataCache = 320.0;
      wideFrameBreakpoint_persistedDataCache = 390.0;
      // Each point length goes through Constants.getIntegralAlignedValue with the default scale.
      // It is computed once here and never again.
      oneScaled = Constants.getIntegralAlignedValue(Unit.Length.onePoint.value, device.defaultScale);
      twoScaled = Constants.getIntegralAlignedValue(Unit.Length.twoPoints.value, device.defaultScale);
      threeScaled = Constants.getIntegralAlignedValue(Unit.Length.threePoints.value, device.defaultScale);
      fourScaled = Constants.getIntegralAlignedValue(Unit.Length.fourPoints.value, device.defaultScale);
      fiveScaled = Constants.getIntegralAlignedValue(Unit.Length.fivePoints.value, device.defaultScale);
      sixScaled = Constants.getIntegralAlignedValue(Unit.Length.sixPoints.value, device.defaultScale);
      eightScaled = Constants.getIntegralAlignedValue(Unit.Length.eightPoints.value, device.defaultScale);
      nineScaled = Constants.getIntegralAlignedValue(Unit.Length.ninePoints.value, device.defaultScale);
      tenScaled = Constants.getIntegralAlignedValue(Unit.Length.tenPoints.value, device.defaultScale);
      // The pen widths reuse the two- and three-point values. They must be set before the pens are
      // created on the next lines.
      thinPenWidth = twoScaled;
      thickPenWidth = threeScaled;
      // Both pens are built once from whatever Foreground returns at this moment. Because
      // Foreground is virtual, a derived override runs here before the derived constructor body
      // has run.
      thinPen = new Pen(Foreground, thinPenWidth);
      thickPen = new Pen(Foreground, thickPenWidth);
      // Alternating lengths 7 and 4. The getter hands out this same array, so a caller that
      // changes it changes it for every other user.
      dashLengths = new float[2]
      {
        7f,
        4f
      };
      // Re-aligns the already scaled ten-point value and narrows it to float. This is the only
      // margin stored as float.
      TinyMargin = (float)Constants.getIntegralAlignedValue(tenScaled, device.defaultScale);
      XXSmallMargin = Constants.getIntegralAlignedValue(twelveScaled, device.defaultScale);
      XSmallMargin = Constants.getIntegralAlignedValue(sixteenScaled, device.defaultScale);
      SmallMargin = Constants.getIntegralAlignedValue(twentyFourScaled, device.defaultScale);
      Margin = Constants.getIntegralAlignedValue(thirtyTwoScaled, device.defaultScale);
      LargeMargin = Constants.getIntegralAlignedValue(fourtyEightScaled, device.defaultScale);
      // Button margins reuse the large margin rather than computing their own.
      ButtonScreenMargin = LargeMargin;
      // 0x28 is 40, so the input is forty times tenScaled; for example, tenScaled 10 gives 400
      // before alignment.
      LeftColumnWidth = Constants.getIntegralAlignedValue(tenScaled * 0x28, device.defaultScale);
      CornerRadius = X80Scaled;
      LargeRowHeight = Constants.getIntegralAlignedValue(X72Scaled, device.defaultScale);
      XLargeRowHeight = Constants.getIntegralAlignedValue(X120Scaled, device.defaultScale);
      // 0x14 is 20, so a standard row is twenty times tenScaled before alignment.
      RowHeight = Constants.getIntegralAlignedValue(tenScaled * 0x14, device.defaultScale);
      // 0x1B0 is 432, applied to the two-point value; for example, twoScaled 2 gives 864 before
      // alignment.
      maxTextBoxWidth = Constants.getIntegralAlignedValue(twoScaled * 0x1B0, device.defaultScale);
      // One font family, taken from the configuration, is shared by every font created below.
      var fontFamily = new FontFamily(Configuration.Current.Font.Family);
      SmallFont = new Font(fontFamily, Configuration.Current.XSmallFontSize, FontStyle.Regular);
      MediumFont = new Font(fontFamily, Configuration.Current.MediumFontSize, FontStyle.Regular);
      LargeFont = new Font(fontFamily, Configuration.Current.LargeFontSize, FontStyle.Regular);
      XLargeFont = new Font(fontFamily, Configuration.Current.XLargeFontSize, FontStyle.Regular);
    }

    public static Presentation Current {
      [MethodImpl(MethodImplOptions.NoInlining)] set => current = value;
    }

    /// <summary>
    /// Asked of the platform's device on every read, not of the cached device field.
    /// </summary>
    public bool darkMode {
      [MethodImpl(MethodImplOptions.NoInlining)] get => Platform.Current.Device.isDarkModeEnabled();
    }

    public IDevice device {
      [MethodImpl(MethodImplOptions.NoInlining)] get => device_persistedDataCache;
      [MethodImpl(MethodImplOptions.NoInlining)] set => device_persistedDataCache = value;
    }

    public double oneScaled {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public double twoScaled {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public double threeScaled {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public double fourScaled {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public double fiveScaled {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public double sixScaled {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public double eightScaled {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public double nineScaled {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public double tenScaled {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public double thinPenWidth {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public double thickPenWidth {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public Pen thinPen {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public Pen thickPen {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public float[] dashLengths {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public float TinyMargin {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public double XXSmallMargin {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public double XSmallMargin {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public double SmallMargin {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public double Margin {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public double LargeMargin {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public double ButtonScreenMargin {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public double LeftColumnWidth {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public double CornerRadius {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public double RowHeight {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public double LargeRowHeight {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public double XLargeRowHeight {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public double maxTextBoxWidth {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public virtual jalrofen.drawing.color Background {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public virtual jalrofen.drawing.color Foreground {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    /// <summary>
    /// These variants all return Foreground unchanged, whatever their names suggest.
    /// </summary>
    public jalrofen.drawing.color foreground75 {
      [MethodImpl(MethodImplOptions.NoInlining)] get => Foreground;
    }

    public jalrofen.drawing.color foreground50 {
      [MethodImpl(MethodImplOptions.NoInlining)] get => Foreground;
    }

    public jalrofen.drawing.color foreground25 {
      [MethodImpl(MethodImplOptions.NoInlining)] get => Foreground;
    }

    public jalrofen.drawing.color foreground70 {
      [MethodImpl(MethodImplOptions.NoInlining)] get => Foreground;
    }

    public jalrofen.drawing.color foreground15 {
      [MethodImpl(MethodImplOptions.NoInlining)] get => Foreground;
    }

    public jalrofen.drawing.color foreground10 {
      [MethodImpl(MethodImplOptions.NoInlining)] get => Foreground;
    }

    public jalrofen.drawing.color foreground05Alpha {
      [MethodImpl(MethodImplOptions.NoInlining)] get => Foreground;
    }

    /// <summary>
    /// Selection colors fall back to the plain background and foreground unless a derived class
    /// overrides them.
    /// </summary>
    public virtual jalrofen.drawing.color SelectedBackground {
      [MethodImpl(MethodImplOptions.NoInlining)] get => Background;
    }

    public virtual jalrofen.drawing.color SelectedForeground {
      [MethodImpl(MethodImplOptions.NoInlining)] get => Foreground;
    }

    public jalrofen.drawing.color textboxBorderColor {
      [MethodImpl(MethodImplOptions.NoInlining)] get => Foreground;
    }

    public double textboxBorderWidth {
      // Twice the scaled one-point length.
      [MethodImpl(MethodImplOptions.NoInlining)] get => oneScaled * 2.0;
    }

    public Pen dividerPen {
      // A new pen is created on every read, using foreground70, which is Foreground itself.
      [MethodImpl(MethodImplOptions.NoInlining)] get => new Pen(foreground70);
    }

    public Font XSmallFont {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public Font SmallFont {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public Font MediumFont {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public Font LargeFont {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public Font XLargeFont {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public double LabelPaddingX {
      // Evaluated on each read: one scaled point on touch-enabled devices, otherwise zero.
      [MethodImpl(MethodImplOptions.NoInlining)] get => device.isTouchUIEnabled() ? oneScaled : 0.0;
    }

    public double LabelPaddingY {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public virtual theme lightThemeAlpha {
      // A new theme is built on each read, passing the same color twice, with its alpha at 0.5.
      [MethodImpl(MethodImplOptions.NoInlining)] get => new theme(new color(0.7490196f, 0.1490196f, 0.2078431f, 0.5f), new color(0.7490196f, 0.1490196f, 0.2078431f, 0.5f));
    }

    public double smallScreenBreakpoint {
      // Returns the value fixed in the constructor.
      [MethodImpl(MethodImplOptions.NoInlining)] get => smallScreenBreakpoint_persistedDataCache;
    }

    public double wideFrameBreakpoint {
      [MethodImpl(MethodImplOptions.NoInlining)] get => wideFrameBreakpoint_persistedDataCache;
    }

    public Font XLargeFontAwesomeFont {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }
  }
}
