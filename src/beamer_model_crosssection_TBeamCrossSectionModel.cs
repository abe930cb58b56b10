/*
 * Describes a T-section by its total height, stem thickness and flange width and thickness. It
 * seeds defaults in init and builds one closed eight-corner outline, symmetric about x = 0, for
 * the property calculator.
 */
using beamer.model.material;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection {

	partial class TBeamCrossSectionModel : CrossSectionShapeModel {

        public value_with_units totalHeight;

        public value_with_units middleSectionThickness;

        public value_with_units topSectionLength;

        public value_with_units topSectionThickness;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void init(LightweightUserUnitsFacade units) {
            this.totalHeight = defaultLength(units, 100, 4);
            this.middleSectionThickness = defaultLength(units, 10, 0.375);
            this.topSectionLength = defaultLength(units, 100, 4);
            this.topSectionThickness = defaultLength(units, 10, 0.375);
        }

        /// <summary>The stem stands along y, centred on x = 0, under the flange at the top.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override point[][] getPaths() {
            double H = totalHeight.value, tw = middleSectionThickness.value, bf = topSectionLength.value, tf = topSectionThickness.value;
            // The stem runs from y = 0 up to H - tf, and the flange fills the rest. Millimetre
            // defaults (H 100, stem 10, flange 100 by 10) give (-5,0), (5,0), (5,90), (50,90),
            // (50,100), (-50,100), (-50,90), (-5,90).
            return new[] { path(-tw / 2, 0, tw / 2, 0, tw / 2, H - tf, bf / 2, H - tf, bf / 2, H, -bf / 2, H, -bf / 2, H - tf, -tw / 2, H - tf) };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double[] getThicknesses() => new[] { middleSectionThickness.value, topSectionThickness.value };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ShapeSelector getCategory() => ShapeSelector.sections;

        public override string renderHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get { return db.SectionTypes.t_beam; }
		}
	}
}
