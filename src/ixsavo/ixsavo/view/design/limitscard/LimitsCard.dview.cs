using System;
using ixsavo.view.design.controller;

namespace ixsavo.view.design.limitscard
{
    // The limits card stands on the design screen for another product's serviceability, design-limits and connection-limits
    // views: it edits the limits with the design controller their controller (an OtherProductPanel) belongs to.
    partial class LimitsCard
    {
        public LimitsCard()
        {
        }

        public LimitsCard(OtherProductPanel controller)
        {
            designViewController = controller.parentViewController;
        }

        public OtherProductPanel serviceabilityController { set { designViewController = value.parentViewController; } }

        public OtherProductPanel designLimitsController { set { designViewController = value.parentViewController; } }

        /// <summary>The connection-limits table's rows the card was handed (this program has no connection limits).</summary>
        public Tuple<string, double?, double?>[] rows { get; set; }
    }
}
