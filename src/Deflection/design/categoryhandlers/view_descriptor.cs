namespace ixsavo.view.design.materialcard
{
	/// <summary>The screens the material card opens.</summary>
	enum view_descriptor
	{
		/// <summary>
		/// The order sets the values: material_library is 0 and the licence screen is 1, so
		/// reordering changes any stored number.
		/// </summary>
		material_library,
		flexural_strength_license
	}
}
