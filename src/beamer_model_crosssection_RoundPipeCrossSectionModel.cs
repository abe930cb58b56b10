/*
 * Describes a round tube by its outer and inner diameter. It seeds defaults in init and returns
 * two circles centred on the origin, the outer one then the hole, each a 1440-sided polygon built
 * by the base class.
 */
using beamer.model.material;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection {

	partial class RoundPipeCrossSectionModel : CrossSectionShapeModel {

        public value_with_units outerDiameter;

        public value_with_units innerDiameter;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void init(LightweightUserUnitsFacade units) {
            // Millimetre defaults are 114.3 and 102.3.
            this.outerDiameter = defaultLength(units, 114.3, 4.5);
            this.innerDiameter = defaultLength(units, 102.3, 4.026);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override point[][] getPaths() => new[] { circle(outerDiameter.value), circle(innerDiameter.value) };

        /// <summary>
        /// Wall thickness is half the diameter difference: with the millimetre defaults, (114.3 -
        /// 102.3) / 2 = 6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double[] getThicknesses() => new[] { (outerDiameter.value - innerDiameter.value) / 2 };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ShapeSelector getCategory() => ShapeSelector.sections;

        public override string renderHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get { return db.SectionTypes.round_pipe; }
		}

	}
}
