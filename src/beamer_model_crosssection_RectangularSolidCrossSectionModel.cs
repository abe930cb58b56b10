/*
 * Describes a solid rectangular bar by height and width. It seeds defaults in init and builds one
 * four-corner outline with its lower left corner at the origin; it is sorted under bars, not
 * sections.
 */
using beamer.model.material;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection {

	partial class RectangularSolidCrossSectionModel : CrossSectionShapeModel {

        public value_with_units height;

        public value_with_units width;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void init(LightweightUserUnitsFacade units) {
            // Millimetre default is 200 high by 100 wide.
            this.height = defaultLength(units, 200, 8);
            this.width = defaultLength(units, 100, 4);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override point[][] getPaths() {
            double h = height.value, b = width.value;
            return new[] { path(0, 0, b, 0, b, h, 0, h) };
        }

        /// <summary>
        /// The smaller side counts as the thickness: the 200 by 100 millimetre default gives 100.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double[] getThicknesses() => new[] { System.Math.Min(height.value, width.value) };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ShapeSelector getCategory() => ShapeSelector.bars;

        public override string renderHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get { return db.SectionTypes.rectangular_solid; }
		}
	}

}
