namespace ixsavo.model.serialization {
	/// <summary>Conversions between the beam analysis and its stored form; <see cref="ixsavo.view.design.controller.DesignViewModelController"/> names it (nothing from it is used yet).</summary>
	static class beam_analysis_serialization_conversions {
	}
}
