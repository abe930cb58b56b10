/*
 * Collects the beam view's shared drawing settings. beam_view_stylesheet keeps the label styles,
 * colours and pens, and several setters write straight into the stored pens. DistanceToBeam
 * carries the fractions and intensities used for touch distance. RegionLayout keeps a bounded run
 * of the most recently added rectangles.
 */
using System.Collections.Generic;
using beamer.scenarios;
using beamer.model.material;
using jalrofen.config;
using jalrofen.vectors;
using jalrofen.drawing;

namespace ixsavo.view.beam
{
    static class MarkerUtils
    {
    }

	struct beam_view_stylesheet {
		bool simplified;
		bool readOnly;
		bool boundingBoxesDrawn;
		double iconThickness;
		color loadColorValue, supportColorValue, draggedColorValue, boundingBoxColorValue;

		stylesheet normalLabelStyle, enlargedSelectedLabelStyle, enlargedPreselectedLabelStyle, enlargedUnselectedLabelStyle, titleLabelStyle, readOnlyResultStyleValue;
		color emptySupportValueColorValue;

		double? whiteningValue;

        material_style? styleOverrideValue;
		Pen loadPen, supportPen;
		bool hasCrossSectionlessBeamLine;
		Pen crossSectionlessLinePen, crossSectionDeflectionLinePen;
		/// <summary>
		/// Also resets the strokes of both beam-line pens to one of two fixed colours chosen by
		/// whether bounding boxes are drawn. drawBoundingBoxes must therefore be set before this
		/// setter for it to take effect.
		/// </summary>
		public bool isSimplified { set {
				simplified = value;
				crossSectionlessLinePen.stroke = new color (boundingBoxesDrawn ? 200 : 0);
				crossSectionDeflectionLinePen.stroke = new color (boundingBoxesDrawn ? 200 : 0);
			} }
		public bool isReadOnly { set { readOnly = value; } }
		public bool drawBoundingBoxes { set { boundingBoxesDrawn = value; } }
		/// <summary>
		/// Sets the load and support pen widths to the thickness and the two beam-line pens to 3/5
		/// of it; for example, 5 gives 3. All four pens must already be set, because they are
		/// dereferenced here.
		/// </summary>
		public double loadIconThickness { set { iconThickness = value;
				loadPen.strokeWidth = value;
				supportPen.strokeWidth = value;
				crossSectionlessLinePen.strokeWidth = value * 3/5;
				crossSectionDeflectionLinePen.strokeWidth = value * 3/5;
			} }
		/// <summary>
		/// Besides the load pen's stroke, this resets the cross-sectionless line's stroke by the
		/// bounding-box flag, as isSimplified does.
		/// </summary>
		public color loadColor { set { loadColorValue = value;
				loadPen.stroke = value;
				crossSectionlessLinePen.stroke = new color (boundingBoxesDrawn ? 200 : 0);
			} }
		public color supportColor { set { supportColorValue = value;
                supportPen.stroke = value;
				crossSectionDeflectionLinePen.stroke = new color (boundingBoxesDrawn ? 200 : 0);
			} }
		public color draggedColor { set { draggedColorValue = value;
			} }
		public color boundingBoxColor { set { boundingBoxColorValue = value; } }

		public Pen loadIconPen { get { return loadPen; }}
		public Pen supportIconPen { get { return supportPen; }}


		/// <summary>
		/// A new pen on each read, with half the icon thickness as its width (4 gives 2) and the
		/// dragged colour.
		/// </summary>
		public Pen ThickerDraggedPen {
			get { return new Pen { strokeWidth = 0.5 * iconThickness, stroke = draggedColorValue }; }
		}

		public stylesheet normalLabelStyling {
			set {
				normalLabelStyle = value;
			}
		}

		public stylesheet enlargedSelectedLabelStyling {
			set {
				enlargedSelectedLabelStyle = value;
			}
        }

		public stylesheet enlargedPreselectedLabelStyling
		{
			get => enlargedPreselectedLabelStyle;
			set
			{
				enlargedPreselectedLabelStyle = value;
			}
		}

		public stylesheet enlargedUnselectedLabelStyling {
			get { return enlargedUnselectedLabelStyle; }
			set {
				enlargedUnselectedLabelStyle = value;
			}
		}
		public stylesheet titleLabelStyling {
			set {
				titleLabelStyle = value;
			}
		}
		public stylesheet readOnlyResultStyle {
			set {
				readOnlyResultStyleValue = value;

			}
		}

		public color emptySupportValueColor { set { emptySupportValueColorValue = value; } }


		public double? whitening {
			set {
				whiteningValue = value;
			}
		}

        public material_style? styleOverride
        {
            set
            {
                styleOverrideValue = value;
            }
        }

		public Pen crossSectionlessBeamLine { set {
				hasCrossSectionlessBeamLine = true;
				crossSectionlessLinePen = value;
			} }
		public Pen crossSectionDeflectionLine { set {
				crossSectionDeflectionLinePen = value;
			} }

		/// <summary>
		/// True clears both icon strokes to null. False restores the stored colours, so loadColor
		/// and supportColor should be set first.
		/// </summary>
		public bool centerBeam { set {
				loadPen.stroke = value ? null : loadColorValue;
				supportPen.stroke = value ? null : supportColorValue;
			} }
		public Pen verticalLinePen { set {
				// One pen is stored as the load pen and both beam-line pens, and each of them gets
				// a miter limit of 10.
				loadPen = crossSectionDeflectionLinePen = crossSectionlessLinePen = value;
                crossSectionDeflectionLinePen.miterLimit = loadPen.miterLimit = crossSectionlessLinePen.miterLimit = 10;
            } }
		public Pen horizontalLine { set { supportPen = value;
                supportPen.miterLimit = 10; } }

		// The colours of the beam view's marks: load areas, deflection lines, a load's vertical line (stalk),
		// the selected load's indicator line, a load in error, and the reactions' line.
		public static color loadAreaMarkerColor => new color (40, 0, 120, 255);
		public static color deflectionLineStrongColor => new color (255, 30, 90, 200);
		public static color deflectionLineLightColor => new color (120, 30, 90, 200);
		public color stalkColor => new color (191, 62, 74, 81);
		public color indicatorLineColor => draggedColorValue;
		public color errorColor => colors.Red;
		public color reactionLineColor => supportColorValue;
		// The size of the marker that follows a selected load along the coordinate bar.
		public double loadFollowMarkerHeightLessThanHalfOfCoordinateBar => 6;
		/// <summary>
		/// For example, an icon thickness of 3 gives a width of 10.
		/// </summary>
		public double loadFollowMarkerWidth => 2 * iconThickness + 4;
	}

    class DistanceToBeam {
        public double fractionalDistanceToBeamX = 0;
        public double fractionalDistanceToBeamY = 0;
        public double thresholdIntensity = 1;
        public double stretchyIntensity = 0.3;
        public double fractionalDistanceToBeamOverall = 0;
    }

    class RegionLayout
    {
        readonly List<rectangle> rectangles = new List<rectangle>();
        readonly int maximumRectanglesToTrack;

        public RegionLayout(int maximumRectanglesToTrack){
            this.maximumRectanglesToTrack = maximumRectanglesToTrack;
        }


        /// <summary>
        /// The oldest rectangles are dropped only while the count exceeds the limit, and only
        /// before the new one is added. The list can therefore hold maximumRectanglesToTrack + 1
        /// rectangles: with a limit of 3, a fourth add makes 4, and a fifth drops one and then
        /// adds, leaving 4.
        /// </summary>
        public void add(rectangle r){
            while(rectangles.Count > maximumRectanglesToTrack)
            {
                rectangles.RemoveAt(0);
            }
            rectangles.Add(r);

        }
    }
}
