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
    }
}
