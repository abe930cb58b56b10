/*
 * Wraps a removal call; unsubscribe runs it and returns whether it succeeded.
 */
using System;
using System.Collections.Generic;
using jalrofen.view;

namespace ixsavo.view.crosssections.library
{
    class subscription { readonly Func<bool> remove; public subscription(Func<bool> remove) => this.remove = remove; public bool unsubscribe() => remove(); }
}
