/*
 * Describes a lipped angle by two leg lengths, one common thickness and a lip length. It seeds
 * defaults in init and builds one closed outline, with or without lips, for the property
 * calculator.
 */
using beamer.model.material;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection {

	partial class LippedAngleCrossSectionModel : CrossSectionShapeModel {

        public value_with_units short_leg_length;

        public value_with_units lip_length;

        public value_with_units long_leg_length;

        public value_with_units thickness;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void init(LightweightUserUnitsFacade units) {
            this.long_leg_length = defaultLength(units, 100, 4);
            this.short_leg_length = defaultLength(units, 75, 3);
            this.lip_length = defaultLength(units, 20, 0.75);
            this.thickness = defaultLength(units, 3, 0.125);
        }

        /// <summary>The long leg stands along y, the short leg lies along x; each ends in a lip turned towards the other leg (lip length over the leg's thickness).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override point[][] getPaths() {
            double Ls = short_leg_length.value, Ll = long_leg_length.value, d = lip_length.value, t = thickness.value;
            // A lip no longer than the thickness would not stand out past the leg's inner face, so
            // the plain six-corner angle outline is used instead.
            if (d <= t)
                return new[] { path(0, 0, Ls, 0, Ls, t, t, t, t, Ll, 0, Ll) };
            // Millimetre defaults (legs 75 and 100, lip 20, t 3) give (0,0), (75,0), (75,20),
            // (72,20), (72,3), (3,3), (3,97), (20,97), (20,100), (0,100). Each lip is t wide and
            // reaches d from the outer face.
            return new[] { path(0, 0, Ls, 0, Ls, d, Ls - t, d, Ls - t, t, t, t, t, Ll - t, d, Ll - t, d, Ll, 0, Ll) };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double[] getThicknesses() => new[] { thickness.value };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ShapeSelector getCategory() => ShapeSelector.sections;

        public override string renderHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get { return db.SectionTypes.lipped_angle; }
		}
	}

}
