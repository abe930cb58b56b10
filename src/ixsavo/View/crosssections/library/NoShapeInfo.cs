using System;
using beamer.crosssection.info;

namespace ixsavo.view.crosssections.library
{
    /// <summary>The summary's shape while none is chosen: no section type, no properties.</summary>
    class NoShapeInfo : ShapeInfo { }
}
