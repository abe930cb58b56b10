namespace ixsavo.model.equations.algebra {
	/// <summary>Algebraic expressions; <see cref="ixsavo.view.design.controller.BeamDesignViewController"/> names it (nothing from it is used yet).</summary>
	static class Expr {
	}
}
