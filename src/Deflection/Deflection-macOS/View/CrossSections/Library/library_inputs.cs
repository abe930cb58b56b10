/*
 * Holds the library view's context, one created with each inputs object.
 */
using System;
using System.Collections.Generic;

namespace ixsavo.view.crosssections.library
{
    class library_inputs { public readonly library_view_context CrossSectionsLibraryViewContext = new library_view_context(); }
}
