using jalrofen.numerics;

namespace ixsavo.view.numpad
{
	// The value a state holds, as the load editor writes an input's value to its load (LoadEditView).
	internal partial class NumpadState
	{
		/// <summary>The value the state holds, shown in the state's units.</summary>
		public static implicit operator value_with_units(NumpadState state)
		{
			var v = state.ComputedValueWithUnits.Value;
			return new value_with_units(v.value, v.units, state.units);
		}
	}
}
