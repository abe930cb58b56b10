using System;
using jalrofen.drawing;
using jalrofen.vectors;

namespace jalrofen.view
{
    /// <summary>
    /// The dots that show how many pages there are and which one is shown.
    /// </summary>
    interface INativePageControl : INativeView
    {
        int pages { set; }
        int currentPage { set; }
        Vector requiredSize { get; }
        color color { set; }
        color currentPageColor { set; }
        Action valueChanged { set; }
    }
}
