using System;

namespace beamer.crosssection {
	/// <summary>
	///       Which edge of a chord's strip a centroid is measured from.
	/// </summary>
	internal enum ChordMode {
		TOP,
		BOTTOM
	}
}
