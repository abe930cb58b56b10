using jalrofen.app;

namespace jalrofen.config
{
	// The user's units and notation as an input field reads them (ValueWithUnitsInputView).
	internal partial class LightweightUserUnitsFacade
	{
		internal number_display_formatting notation;

		/// <summary>The units of the user's settings (shared with them), for the value the input names by its semantic, with the user's notation.</summary>
		public LightweightUserUnitsFacade(UserSettings state, string semantic) : this(state.UnitSettings.dataRef)
		{
			this.notation = state.notation;
		}

		/// <summary>How numbers are written (significant figures, notation).</summary>
		public number_display_formatting numberNotation() => notation;
	}
}
