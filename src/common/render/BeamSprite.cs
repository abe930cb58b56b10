/*
 * Holds the drawing state for a beam section: its stylesheet, centroid, rotation and axis flags.
 * Setting labelSettings pushes the new settings into every bound label view's model.
 */
using beamer.crosssection.controller;
using beamer.model.render;
using jalrofen.drawing;
using jalrofen.vectors;

namespace beamer.common.render {
	internal class BeamSprite {
		public SectionStylesheet stylesheet;

		private label_settings _labelSettings;

		public CrossSectionModelBinding[] labelViewBindings;

		public rasterized_path[] referenceRasterizedPath;
		public Vector centroid;
		public bool drawCenterline;
		public bool drawAxes;
		public int degreesClockwise;

		public label_settings labelSettings {
			set {
				this._labelSettings = value;
				// labelViewBindings must be assigned first, since a foreach over a null array
				// throws.
				foreach (var binding in labelViewBindings) {
					binding.model.labelView.labelSettings = value;
				}
			}
		}

	}
}
