/*
 * Provides the macOS font and color defaults through one shared instance, Current, created when
 * the type initialises. Its constructor runs init, which creates a device RGB color space and
 * reads the system font names, regular and bold, at the system font size.
 */
using System.Runtime.CompilerServices;
using AppKit;
using CoreGraphics;

namespace jalrofen.drawing
{
    class OsxIGService : IG
    {
        public static OsxIGService Current { [MethodImpl(MethodImplOptions.NoInlining)]
get; } = new OsxIGService();

        public CGColorSpace colorSpace { [MethodImpl(MethodImplOptions.NoInlining)]
get; [MethodImpl(MethodImplOptions.NoInlining)]
private set; }
        public string FontFamily { [MethodImpl(MethodImplOptions.NoInlining)]
get; [MethodImpl(MethodImplOptions.NoInlining)]
private set; }
        public string FontFamilyBold { [MethodImpl(MethodImplOptions.NoInlining)]
get; [MethodImpl(MethodImplOptions.NoInlining)]
private set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
public void init()
        {
            colorSpace = CGColorSpace.CreateDeviceRGB();
            // Only the names are kept; the size used to look them up is not.
            FontFamily = NSFont.SystemFontOfSize(NSFont.SystemFontSize).FontName;
            FontFamilyBold = NSFont.BoldSystemFontOfSize(NSFont.SystemFontSize).FontName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
public OsxIGService()
        {
            init();
        }
    }
}
