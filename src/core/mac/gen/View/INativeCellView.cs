using jalrofen.drawing;

namespace jalrofen.view
{
    /// <summary>
    /// The native side of a list cell: a text with a detail text under it.
    /// </summary>
    internal interface INativeCellView : IStrongReferenceNativeView
    {
        string text { set; }
        string detailText { set; }
        color textColor { set; }
        color detailTextColor { set; }
        Font font { set; }
        Font detailFont { set; }
        bool adjustsFontSizeToFitWidth { set; }
        /// <summary>The native view that holds the given view's children: the cell's own.</summary>
        INativeView GetContainerFor(IPortableView view) => this;
    }
}
