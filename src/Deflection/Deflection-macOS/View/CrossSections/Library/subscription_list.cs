/*
 * A list of subscriptions with a lowercase forEach over each item.
 */
using System;
using System.Collections.Generic;

namespace ixsavo.view.crosssections.library
{
    class subscription_list : List<subscription> { public void forEach(Action<subscription> a) => ForEach(a); }
}
