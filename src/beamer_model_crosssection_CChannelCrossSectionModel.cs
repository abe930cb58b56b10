/*
 * Describes a channel by its height, its web thickness and the length and thickness of each
 * flange. It seeds defaults in init and builds one closed eight-corner outline for the property
 * calculator; the top and bottom flanges may differ.
 */
using beamer.model.material;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection {
	partial class CChannelCrossSectionModel : CrossSectionShapeModel {

		public value_with_units totalHeight;

		public value_with_units middleSectionThickness;

		public value_with_units topSectionLength;

		public value_with_units topSectionThickness;

		public value_with_units bottomSectionLength;

		public value_with_units bottomSectionThickness;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void init(LightweightUserUnitsFacade units) {
			this.totalHeight = defaultLength(units, 200, 8);
			this.middleSectionThickness = defaultLength(units, 8.5, 0.3);
			this.topSectionLength = defaultLength(units, 75, 2.5);
			this.topSectionThickness = defaultLength(units, 11.5, 0.4);
			this.bottomSectionLength = defaultLength(units, 75, 2.5);
			this.bottomSectionThickness = defaultLength(units, 11.5, 0.4);
		}

		/// <summary>The web stands along y at x = 0; both flanges run from the web's back towards +x.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override point[][] getPaths() {
			// Flange lengths are measured from the web's back at x = 0, so they include the web.
			// With the millimetre defaults the corners are (0,0), (75,0), (75,11.5), (8.5,11.5),
			// (8.5,188.5), (75,188.5), (75,200), (0,200).
			double H = totalHeight.value, tw = middleSectionThickness.value, bt = topSectionLength.value, tft = topSectionThickness.value,
				bb = bottomSectionLength.value, tfb = bottomSectionThickness.value;
			return new[] { path(0, 0, bb, 0, bb, tfb, tw, tfb, tw, H - tft, bt, H - tft, bt, H, 0, H) };
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override double[] getThicknesses() => new[] { middleSectionThickness.value, topSectionThickness.value, bottomSectionThickness.value };

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override ShapeSelector getCategory() => ShapeSelector.sections;

		public override string renderHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get { return db.SectionTypes.c_channel; }
		}
	}

}
