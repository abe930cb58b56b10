using System;
using jalrofen.config;
using ixsavo.view.design.controller;

namespace ixsavo.view.design.bracingcard
{
	// The bracing card stands on the design screen for another product's shear and flange bracing views (their controllers
	// are OtherProductPanels); that product's strength-report prototypes have no counterpart here: there are none.
	partial class BracingCard
	{
		public OtherProductPanel shearBracingController { set { designViewController = value.parentViewController; } }

		public OtherProductPanel flangeBracingController { set { designViewController = value.parentViewController; } }

		public static OtherProductPanel prototypes(OtherProductPanel member, Func<LightweightUserUnitsFacade, OtherProductPanel> limits, OtherProductPanel service,
			OtherProductPanel thresholds, Func<DesignViewModel, DesignViewModel, int, decimal> span, Func<OtherProductPanel> range, LightweightUserUnitsFacade units)
			=> new OtherProductPanel();
	}
}
