/*
 * Owns the cross-section library's single store, created together with the app object.
 */
using System;
using System.Collections.Generic;
using jalrofen.drawing;

namespace ixsavo.view.crosssections.library
{
    class library_app { public readonly library_store state = new library_store(); }
}
