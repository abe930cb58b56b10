/*
 * Carries the shape model that the library's section view is bound to.
 */
using System;
using System.Collections.Generic;
using beamer.model.crosssection;

namespace ixsavo.view.crosssections.library
{
    class library_view_context { public CrossSectionShapeModel CrossSectionBinding; }
}
