/*
 * Extends keyboard-aware layout so a view can be moved without restating its size, and exposes a
 * view's position.
 */
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.crosssections.library
{
    static class soft_keyboard_layout_keep
    {
        /// <summary>Moves the view to (x, y), keeping its size.</summary>
        public static void position<N>(this soft_keyboard_layout layout, APortableView<N> view, double x, double y) where N : class, INativeView
        {
            // A null view is skipped; bounds[2] and bounds[3] pass the current width and height
            // through unchanged.
            if (view != null) layout.position(view, x, y, view.bounds[2], view.bounds[3]);
        }

        extension<N>(APortableView<N> view) where N : class, INativeView
        {
            // bounds is read as x, y, width, height, so indexes 0 and 1 are the origin.
            public double x => view.bounds[0];
            public double y => view.bounds[1];
        }
    }
}
