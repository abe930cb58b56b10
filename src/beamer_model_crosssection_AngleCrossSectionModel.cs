/*
 * Describes an angle section by two leg lengths and two leg thicknesses. It seeds them in init and
 * turns them into one closed six-corner outline, which the base class passes to the property
 * calculator.
 */
using beamer.model.material;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection {

	partial class AngleCrossSectionModel: CrossSectionShapeModel {

		public value_with_units shortLegLength;

		public value_with_units shortLegThickness;

		public value_with_units longLegLength;

		public value_with_units longLegThickness;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void init(LightweightUserUnitsFacade units) {
			// Millimetre defaults are 100 by 10 and 75 by 10; the inch values apply when the
			// user's length mode selects inches.
			this.longLegLength = defaultLength(units, 100, 4);
			this.longLegThickness = defaultLength(units, 10, 0.375);
			this.shortLegLength = defaultLength(units, 75, 3);
			this.shortLegThickness = defaultLength(units, 10, 0.375);
		}

		/// <summary>The long leg stands along y, the short leg lies along x, meeting at the heel (origin).</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override point[][] getPaths() {
			// With the millimetre defaults the outline runs anticlockwise through (0,0), (75,0),
			// (75,10), (10,10), (10,100), (0,100): ts sets the height of the horizontal leg, tl
			// the width of the vertical one.
			double Ls = shortLegLength.value, ts = shortLegThickness.value, Ll = longLegLength.value, tl = longLegThickness.value;
			return new[] { path(0, 0, Ls, 0, Ls, ts, tl, ts, tl, Ll, 0, Ll) };
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override double[] getThicknesses() => new[] { longLegThickness.value, shortLegThickness.value };

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override ShapeSelector getCategory() => ShapeSelector.sections;

		public override string renderHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get { return db.SectionTypes.angle; }
		}
	}

}
