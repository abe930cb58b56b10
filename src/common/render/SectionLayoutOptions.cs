/*
 * Holds the settings for laying out a section drawing: target rectangles (the beam one nullable),
 * a bending curve vector, scale, depth, view axes and two label flags. The label flags are
 * write-only and store into private fields.
 */
using jalrofen.drawing;
using jalrofen.vectors;

namespace beamer.common.render {
	internal class SectionLayoutOptions {
		public rectangle clientRectangle;
		public rectangle? beamRectangle;
		public Vector maybeBendingCurve;
		public double insetScale;
		public bool EnableScaleAlphaModulation;

		public bool drawLabelPrefixes {
			set => _drawPrefix = value;
		}

		public bool drawCentroidAxisLabels {
			set => _drawCentroidAxisLabels = value;
		}

		public double Depth;
		public Vector xaxis;
		public Vector yaxis;
		public Vector zaxis;
		
		private bool _drawPrefix;
		private bool _drawCentroidAxisLabels;

		public void flat2dView() {
		}

		public void sideOrthoView() {
		}
	}
}
