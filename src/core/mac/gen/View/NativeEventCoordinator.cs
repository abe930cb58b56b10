using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.vectors;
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

        /// <summary>The native scroll view scrolled: its portable view takes the new offset.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void shouldDidScroll(INativeView nativeView, NativeScrollEvent e)
            => (nativeView.portableView as PortableScrollView)?.onScrolled(e.offset);

        /// <summary>The portable scroll view knows no offset or size yet: it takes the native one.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void scrollViewNoInsetsChange(PortableScrollView portableView, Vector currentOffset)
            => portableView?.onScrolled(currentOffset);

        /// <summary>The native offset moved away from the portable one: the portable view follows it.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void shouldScrollViewInsetsChange(PortableScrollView portableView, Vector currentOffset, Vector contentOffset, Vector contentSize)
        {
            if (portableView != null && currentOffset != contentOffset)
                portableView.onScrolled(currentOffset);
        }

        /// <summary>The loader found nothing more to load: no reload is pending.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void scrollViewCancelFlowChange(PortableScrollView portableView)
        {
            if (portableView != null)
                portableView.reloader = null;
        }
    }
}
