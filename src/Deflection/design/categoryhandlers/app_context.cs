using jalrofen.core.config;

namespace ixsavo.view.design.materialcard
{
	/// <summary>The app's configuration as the material card reads it: its theme, career mode, and the features it shows (the beam's weight, the material's strengths).</summary>
	static class app_context
	{
		public static readonly app_configurations configurationsFacade = new app_configurations();
		public static readonly app_feature_state persistentState = new app_feature_state();
	}

	/// <summary>A setting's value as it stands.</summary>
	struct strict<T>
	{
		readonly T value;
		public strict(T value) { this.value = value; }
		public T strict_value() => value;
	}

	class app_configurations
	{
		/// <summary>The theme the app's cards are styled with.</summary>
		public strict<theme> themeConfiguration => new strict<theme>(jalrofen.view.controls.Singleton.inst.ixsavoTheme);

		/// <summary>Career mode (the paid tier's attention styling) is on only with the paid tier.</summary>
		public bool isCareerModeEnabled() => jalrofen.app.App.shared?.isPlus ?? false;
	}

	class app_feature_state
	{
		/// <summary>The beam's own weight is part of the design (BeamAnalysisFile.applyBeamWeight): the density row shows.</summary>
		public strict<bool> experimentalWeightManagementEnabled() => new strict<bool>(true);

		/// <summary>The material's strengths are part of the design (the limit checks read them): the strength rows show.</summary>
		public strict<bool> experimentalMaterialStrengthCalculationsEnabled() => new strict<bool>(true);
	}

	/// <summary>The screens the material card opens.</summary>
	enum view_descriptor
	{
		material_library,
		flexural_strength_license
	}

	/// <summary>The stress units the card's inputs are named by.</summary>
	static class StressUnits
	{
		public static readonly stress_unit psi = new stress_unit("psi");
	}

	class stress_unit
	{
		public readonly string primary_symbol;
		public stress_unit(string primary_symbol) { this.primary_symbol = primary_symbol; }
	}
}
