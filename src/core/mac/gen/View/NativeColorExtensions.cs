using System.Runtime.CompilerServices;
using AppKit;
using jalrofen.drawing;

namespace jalrofen.view
{
    internal static class NativeColorExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static NSColor toNSColor(this color c)
            => NSColor.FromRgba(c.R / 255.0, c.G / 255.0, c.B / 255.0, c.A / 255.0);
    }
}
