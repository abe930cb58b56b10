using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.view;

namespace jalrofen.nativeEvent
{
    /// <summary>
    /// Carries what happens to a native view (drawing, layout) to its portable view.
    /// </summary>
    internal static class NativeEventCoordinator
    {
        /// <summary>The native view draws <paramref name="dirtyRect"/>: the portable view paints into it.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void shouldDrawRectangle(IPortableView portableView, rectangle dirtyRect)
        {
            if (portableView == null)
                return;
            var g = ccg.CurrentContextAsGraphics();
            g.BeginClip(dirtyRect);
            portableView.onPaint(g);
            g.EndClip();
        }

        /// <summary>The native view was given a draw request: its portable view paints again.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void shouldDrawRectangle(INativeView nativeView, rectangle dirtyRect)
            => shouldDrawRectangle(nativeView.portableView, dirtyRect);

        /// <summary>The native view's layout is out of date: its portable view will be painted again.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void shouldInvalidateLayout(INativeView nativeView)
            => nativeView.portableView?.invalidate();

        /// <summary>The native view lays out: its portable view places its subviews.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void shouldLayoutSubviews(INativeView nativeView)
            => nativeView.portableView?.onLayoutSubviews();
    }
}
