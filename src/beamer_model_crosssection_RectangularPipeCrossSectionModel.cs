/*
 * Describes a hollow rectangle by its outer height and width, with separate thicknesses for the
 * top/bottom walls and the side walls. It seeds defaults in init and returns the outer rectangle
 * followed by one rectangular hole for the property calculator.
 */
using beamer.model.material;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection {

	partial class RectangularPipeCrossSectionModel : CrossSectionShapeModel {

        public value_with_units totalHeight;

        public value_with_units totalWidth;

        public value_with_units horizontalWallThickness;

        public value_with_units verticalWallThickness;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void init(LightweightUserUnitsFacade units) {
            this.totalHeight = defaultLength(units, 150, 6);
            this.totalWidth = defaultLength(units, 100, 4);
            this.horizontalWallThickness = defaultLength(units, 6, 0.25);
            this.verticalWallThickness = defaultLength(units, 6, 0.25);
        }

        /// <summary>The outer rectangle, then the hole; the horizontal walls (top, bottom) and the vertical walls (sides) have their own thickness.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override point[][] getPaths() {
            double H = totalHeight.value, B = totalWidth.value, th = horizontalWallThickness.value, tv = verticalWallThickness.value;
            // th offsets the hole in y and tv offsets it in x. Millimetre defaults (150 by 100,
            // walls 6) give the outer box from (0,0) to (100,150) and the hole from (6,6) to
            // (94,144). The outer box is listed anticlockwise and the hole clockwise.
            return new[] { path(0, 0, B, 0, B, H, 0, H), path(tv, th, tv, H - th, B - tv, H - th, B - tv, th) };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double[] getThicknesses() => new[] { horizontalWallThickness.value, verticalWallThickness.value };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ShapeSelector getCategory() => ShapeSelector.sections;

        public override string renderHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get { return db.SectionTypes.rectangular_pipe; }
		}
	}

}
