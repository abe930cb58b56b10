using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.view;

namespace ixsavo.view.analytics
{
    // The context menus the screens open, each under the event its opening sends.
    static class menus
    {
        public static readonly Dictionary<AnalyticsEvent, ContextMenuSpec> newMenu =
            Enum.GetValues<AnalyticsEvent>().ToDictionary(e => e, e => new ContextMenuSpec("ixsavo.app." + e));
    }
}
