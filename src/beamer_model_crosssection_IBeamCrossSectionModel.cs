/*
 * Describes an I-section by its height, its web thickness and the width and thickness of each
 * flange. It seeds defaults in init and builds one closed twelve-corner outline for the property
 * calculator. Each flange is set on its own, so the section is always symmetric about x = 0 but
 * about mid-height only when both flanges match.
 */
using beamer.model.material;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection {

	partial class IBeamCrossSectionModel : CrossSectionShapeModel {

        public value_with_units totalHeight;

        public value_with_units middleSectionThickness;

        public value_with_units topSectionLength;

        public value_with_units topSectionThickness;
            
        public value_with_units bottomSectionLength;
            
        public value_with_units bottomSectionThickness;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void init(LightweightUserUnitsFacade units) {
            // Millimetre defaults give a section 200 deep with 100 by 8.5 flanges and a 5.6 web;
            // the inch values apply when the user's length mode selects inches.
            this.totalHeight = defaultLength(units, 200, 8);
            this.middleSectionThickness = defaultLength(units, 5.6, 0.25);
            this.topSectionLength = defaultLength(units, 100, 4);
            this.topSectionThickness = defaultLength(units, 8.5, 0.375);
            this.bottomSectionLength = defaultLength(units, 100, 4);
            this.bottomSectionThickness = defaultLength(units, 8.5, 0.375);
        }

        /// <summary>The web stands along y, centred on x = 0, between the bottom and the top flange.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override point[][] getPaths() {
            double H = totalHeight.value, tw = middleSectionThickness.value, bt = topSectionLength.value, tft = topSectionThickness.value,
                bb = bottomSectionLength.value, tfb = bottomSectionThickness.value;
            // Flange widths and the web are halved about x = 0. With the millimetre defaults the
            // outline runs anticlockwise through (-50,0), (50,0), (50,8.5), (2.8,8.5),
            // (2.8,191.5), (50,191.5), (50,200), then back down the left side.
            return new[] { path(
                -bb / 2, 0, bb / 2, 0, bb / 2, tfb, tw / 2, tfb, tw / 2, H - tft, bt / 2, H - tft,
                bt / 2, H, -bt / 2, H, -bt / 2, H - tft, -tw / 2, H - tft, -tw / 2, tfb, -bb / 2, tfb) };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double[] getThicknesses() => new[] { middleSectionThickness.value, topSectionThickness.value, bottomSectionThickness.value };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ShapeSelector getCategory() => ShapeSelector.sections;

        public override string renderHint
	    {
		    [MethodImpl(MethodImplOptions.NoInlining)] get { return db.SectionTypes.i_beam; }
		}
	}
}
