/*
 * Positions views by giving each a Rect of x, y, width and height in its parent's coordinates.
 */
using System;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.crosssections.library
{
    /// <summary>Lays views out in their parent's coordinates, as Rects.</summary>
    class soft_keyboard_layout
    {
        public Rect relative_bounds(double x, double y, double width, double height) => new Rect(x, y, width, height);
        public void position<N>(APortableView<N> view, double x, double y, double width, double height) where N : class, INativeView
        {
            // A null view is skipped without error.
            if (view != null) view.set_bounds(relative_bounds(x, y, width, height));
        }
    }
}
