/*
 * Rectangular pipe entry that adds WallThickness, read from the thickness property through
 * getValue. When the row has no number for that property, WallThickness is NaN.
 */
using System.Runtime.CompilerServices;

using jalrofen.numerics;

using beamer.common.stats;
using beamer.db;
using beamer.model.crosssection;
using beamer.model.db;
using beamer.model.parser;

namespace beamer.crosssection.info {
	internal class RectangularPipeFlangeSectionInfo : ShapeInfo {
		public value_with_units WallThickness { [MethodImplAttribute(MethodImplOptions.NoInlining)] get => this.getValue(shape_property_key.thickness); }

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public RectangularPipeFlangeSectionInfo() {
		}
	}
}
