/*
 * Describes a solid round bar by its diameter. It seeds a default in init and returns one
 * 1440-sided circle about the origin; it is sorted under bars.
 */
using beamer.model.material;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection {

	partial class RoundSolidCrossSectionModel : CrossSectionShapeModel {

        public value_with_units diameter;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void init(LightweightUserUnitsFacade units) {
            // Millimetre default is 50, inch default 2.
            this.diameter = defaultLength(units, 50, 2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override point[][] getPaths() => new[] { circle(diameter.value) };

        /// <summary>
        /// The whole diameter counts as the thickness, 50 with the millimetre default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double[] getThicknesses() => new[] { diameter.value };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ShapeSelector getCategory() => ShapeSelector.bars;

        public override string renderHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get { return db.SectionTypes.round_solid; }
		}
	}
}
