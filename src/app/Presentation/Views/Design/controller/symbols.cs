namespace ixsavo.model.worksheet {
	/// <summary>The worksheet's symbols; <see cref="ixsavo.view.design.controller.BeamDesignViewController"/> names it (nothing from it is used yet).</summary>
	static class symbols {
	}
}
