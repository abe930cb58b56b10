/*
 * Collects the pens, colours, insets and light directions used to draw a section's faces, rulers
 * and axes. Several pens and the back-face culling flag are write-only properties that store into
 * private fields. The highlighted ruler pens are get-only and the light directions readonly, so
 * they can only take a value in a constructor or initializer.
 */
using jalrofen.drawing;
using jalrofen.vectors;

namespace beamer.common.render {
	internal class SectionStylesheet {
		public bool drawRulers;
		public color? FrontFaceFill;
		public Pen FrontFacePen;
		public double RulerInset;
		public double ShapeInset;
		public Pen RulerPen;
		public Pen DashedRulerPen;
		public Pen axesPen {
			set => _axesPen = value;
		}

		public Pen HighlightedRulerPen { get; }
		public Pen HighlightedDashedRulerPen { get; }

		private Pen _axesPen;
		public Pen SideFacePen;
		public color LightedTopColor;
		public color LightedSideDarkColor;
		public readonly Vector topLightDirection;
		public readonly Vector sideLightDirection;
		public bool EnableFill;

		private bool _disableBackFaceCulling;

		public bool DisableBackFaceCulling {
			set => _disableBackFaceCulling = value;
		}

		private Pen _crossSectionlessBeamLine;

		public Pen crossSectionlessBeamLine {
			set => _crossSectionlessBeamLine = value;
		}

		private Pen _crossSectionlessDeflectionLine;

		public Pen crossSectionlessDeflectionLine {
			set => _crossSectionlessDeflectionLine = value;
		}
	}
}
