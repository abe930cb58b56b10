/*
 * Reaches the graphics behind an IG built by graphics_IG, either to save its state until a using
 * block ends or to push a clip that ResetClip ends.
 */
using System;

namespace jalrofen.drawing {
    internal static class graphics_IG_extensions {
        /// <summary>
        /// Any other IG throws InvalidOperationException.
        /// </summary>
        static IGraphics graphicsOf(IG ig) => (ig as graphics_IG)?.g ?? throw new InvalidOperationException("not bound to a graphics");

        // Saves the transform and clip until disposed.
        public static IDisposable save_restore(this IG ig) {
            var g = graphicsOf(ig);
            g.StoreTransform();
            return new restore_on_dispose(() => { g.ResetClip(); g.ResetTransform(); });
        }

        public static void push_clip_region(this IG ig, rectangle region) => graphicsOf(ig).pushClip(region);

        class restore_on_dispose : IDisposable {
            Action restore;
            public restore_on_dispose(Action restore) { this.restore = restore; }
            /// <summary>
            /// Clearing restore makes a second Dispose do nothing.
            /// </summary>
            public void Dispose() { restore?.Invoke(); restore = null; }
        }
    }
}
