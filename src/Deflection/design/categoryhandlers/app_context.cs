namespace ixsavo.view.design.materialcard
{
	/// <summary>The app's configuration as the material card reads it: its theme, career mode, and the features it shows (the beam's weight, the material's strengths).</summary>
	static class app_context
	{
		public static readonly app_configurations configurationsFacade = new app_configurations();
		public static readonly app_feature_state persistentState = new app_feature_state();
	}
}
