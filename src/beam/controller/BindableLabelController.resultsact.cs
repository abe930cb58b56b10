using System.Linq;
using jalrofen.numerics;
using ixsavo.view.design.numpad;

namespace ixsavo.view.beam {
	// What a screen asks of the label before it shows the numpad for it (the results screen's ledger line).
	internal abstract partial class BindableLabelController {
		/// <summary>The kind of quantity the label's value is (None when it has no units).</summary>
		public MeasurementType quantity => value?.units?.measurementType ?? MeasurementType.None;

		/// <summary>The numpad's function keys this label takes: the sign flip when it is enabled.</summary>
		public string[] getNumpadRuleBasedFunctions() => enableFlipSignButton_ ? new[] { "flipSign" } : new string[0];

		/// <summary>The numpad's unit menu for the label: the units of its quantity the numpad offers (none without units).</summary>
		public unit_info[] getNumpadRuleBasedMenus() => unit_info.getUnitsToDisplayInNumpadForMode(quantity, null).ToArray();
	}
}
