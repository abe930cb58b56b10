/*
 * Holds the store's state, which is the library's inputs, created once per state.
 */
using System;
using System.Collections.Generic;

namespace ixsavo.view.crosssections.library
{
    class library_state { public readonly library_inputs Inputs = new library_inputs(); }
}
