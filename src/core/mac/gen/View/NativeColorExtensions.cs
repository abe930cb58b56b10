/*
 * Adds an NSColor property to the portable color, scaling each 0–255 channel to AppKit's 0–1
 * range.
 */
using System.Runtime.CompilerServices;
using AppKit;
using jalrofen.drawing;

namespace jalrofen.view
{
    internal static class NativeColorExtensions
    {
        extension(color c)
        {
            public NSColor NSColor
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => AppKit.NSColor.FromRgba(c.R / 255.0, c.G / 255.0, c.B / 255.0, c.A / 255.0);
            }
        }
    }
}
