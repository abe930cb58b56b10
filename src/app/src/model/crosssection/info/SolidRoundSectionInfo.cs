using System.Runtime.CompilerServices;

using jalrofen.numerics;

using beamer.db;
using beamer.model.crosssection;
using beamer.model.db;
using beamer.model.parser;

namespace beamer.crosssection.info {
	/// <summary>
	/// Solid round entry whose diameter is read from the depth property through getValue, so it is
	/// NaN when missing.
	/// </summary>
	internal class SolidRoundSectionInfo : ShapeInfo {
		public value_with_units diameter { [MethodImplAttribute(MethodImplOptions.NoInlining)] get => this.getValue(shape_property_key.depth); }

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public SolidRoundSectionInfo() {
		}
	}
}
