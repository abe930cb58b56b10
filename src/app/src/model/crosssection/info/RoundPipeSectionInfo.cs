/*
 * Round pipe entry. Its outside diameter is read from the depth property.
 */
using System.Runtime.CompilerServices;

using jalrofen.numerics;

using beamer.db;
using beamer.model.crosssection;
using beamer.model.db;
using beamer.model.parser;

namespace beamer.crosssection.info {
	internal class RoundPipeSectionInfo : ShapeInfo {
		public value_with_units OutsideDiameter { [MethodImplAttribute(MethodImplOptions.NoInlining)] get => this.getValue(shape_property_key.depth); }

		/// <summary>
		/// Uses the inner_diameter column when one of its columns parses as a number. Otherwise it
		/// derives the value: for outside 100 and thickness 5 this gives 100 − 2·5 = 90, in the
		/// outside diameter's units. If either input is missing, the result is NaN.
		/// </summary>
		public value_with_units InsideDiameter { [MethodImplAttribute(MethodImplOptions.NoInlining)] get => this.getOptionalValue(shape_property_key.inner_diameter) ?? this.inferredInsideDiameter; }

		private value_with_units thickness { [MethodImplAttribute(MethodImplOptions.NoInlining)] get => this.getValue(shape_property_key.thickness); }

		private value_with_units inferredInsideDiameter { [MethodImplAttribute(MethodImplOptions.NoInlining)] get => new value_with_units(this.OutsideDiameter.value - 2 * this.thickness.value, this.OutsideDiameter.units, this.OutsideDiameter.displayUnits); }

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public RoundPipeSectionInfo() {
		}
	}
}
