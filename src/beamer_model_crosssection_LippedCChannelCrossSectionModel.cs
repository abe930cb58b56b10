/*
 * Describes a lipped channel by its height, one thickness, a flange width and a lip length. It
 * seeds defaults in init and builds one closed outline for the property calculator. Both flanges
 * and both lips are equal.
 */
using beamer.model.material;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection {

	partial class LippedCChannelCrossSectionModel : CrossSectionShapeModel {

        public value_with_units totalHeight;

        public value_with_units thickness;

        public value_with_units flange_width;

        public value_with_units lip_length;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void init(LightweightUserUnitsFacade units) {
            this.totalHeight = defaultLength(units, 150, 6);
            this.flange_width = defaultLength(units, 65, 2.5);
            this.lip_length = defaultLength(units, 15, 0.625);
            this.thickness = defaultLength(units, 2, 0.075);
        }

        /// <summary>The web stands along y at x = 0; the flanges run towards +x and end in lips turned inwards (lip length over the flange's thickness).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override point[][] getPaths() {
            double H = totalHeight.value, t = thickness.value, b = flange_width.value, d = lip_length.value;
            // With a lip no longer than the thickness the lips vanish into the flanges, so a plain
            // eight-corner channel outline is built.
            if (d <= t)
                return new[] { path(0, 0, b, 0, b, t, t, t, t, H - t, b, H - t, b, H, 0, H) };
            // Millimetre defaults (H 150, b 65, d 15, t 2) give (0,0), (65,0), (65,15), (63,15),
            // (63,2), (2,2), (2,148), (63,148), (63,135), (65,135), (65,150), (0,150).
            return new[] { path(0, 0, b, 0, b, d, b - t, d, b - t, t, t, t, t, H - t, b - t, H - t, b - t, H - d, b, H - d, b, H, 0, H) };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double[] getThicknesses() => new[] { thickness.value };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ShapeSelector getCategory() => ShapeSelector.sections;

        public override string renderHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get { return db.SectionTypes.lipped_c_channel; }
		}
	}
}
