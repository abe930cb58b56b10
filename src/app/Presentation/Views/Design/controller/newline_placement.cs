namespace ixsavo.view.design.controller {
	/// <summary>Where line breaks go in a text the user typed: optional, as typed.</summary>
	enum newline_placement {
		optional
	}
}
