/*
 * Describes a lipped Z by its depth, one thickness, two flange widths and a lip length. It seeds
 * defaults in init and builds one closed outline for the property calculator.
 */
using beamer.model.material;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection {

	partial class LippedZCrossSectionModel : CrossSectionShapeModel {

        public value_with_units depth;

        public value_with_units thickness;

        public value_with_units top_flange_width;

        public value_with_units bottom_flange_width;

        public value_with_units lip_length;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void init(LightweightUserUnitsFacade units) {
            this.depth = defaultLength(units, 150, 6);
            this.top_flange_width = defaultLength(units, 65, 2.5);
            this.bottom_flange_width = defaultLength(units, 65, 2.5);
            this.lip_length = defaultLength(units, 15, 0.625);
            this.thickness = defaultLength(units, 2, 0.075);
        }

        /// <summary>The web stands along y from x = 0 to the thickness; the top flange runs towards +x, the bottom flange towards -x, each ending in a lip turned towards the other flange.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override point[][] getPaths() {
            double H = depth.value, t = thickness.value, bt = top_flange_width.value, bb = bottom_flange_width.value, d = lip_length.value;
            // Without standing lips the outline is a plain Z. The bottom flange spans from t - bb
            // to t, so bb includes the web, while the top flange spans from 0 to bt.
            if (d <= t)
                return new[] { path(t - bb, 0, t, 0, t, H - t, bt, H - t, bt, H, 0, H, 0, t, t - bb, t) };
            // Millimetre defaults (H 150, t 2, both flanges 65, d 15) give (-63,0), (2,0),
            // (2,148), (63,148), (63,135), (65,135), (65,150), (0,150), (0,2), (-61,2), (-61,15),
            // (-63,15). The top lip hangs down and the bottom lip stands up.
            return new[] { path(t - bb, 0, t, 0, t, H - t, bt - t, H - t, bt - t, H - d, bt, H - d, bt, H, 0, H, 0, t, 2 * t - bb, t, 2 * t - bb, d, t - bb, d) };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double[] getThicknesses() => new[] { thickness.value };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ShapeSelector getCategory() => ShapeSelector.sections;

        public override string renderHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get { return db.SectionTypes.lipped_z; }
		}
	}
}
