/*
 * A one-line label goes through two steps that must run in order. layoutText builds a text model
 * from nextState and the text and grapheme overrides, measures it and widens maxSize. draw then
 * centres the maxSize box on the adjusted centre, paints an optional icon and the text, and, in
 * the error state, a frame with an error message under it. draw reads textModel and
 * measuredTextSize, so it fails if layoutText has not run first. The hit region only exists after
 * draw has set the top-left corner.
 */
using System;
using System.Linq;
using jalrofen.app;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.vectors;
using ixsavo.view;
using beamer.scenarios;
using beamer.common.render;
using ixsavo.model.design;
using ixsavo.model.ixsavo.design;
using jalrofen.utility;
using ixsavo.model.design.supports;

namespace ixsavo.view.beam
{
    /*
	 * labels are now one line high and up to some maximum width
	 * a stylesheet tells all the stuff about what they look like per-state (normal/active/selected)
	 */
    partial class Label
    {
		readonly public LabelViewState nextState;
        public string textOverrideLeft = null;
        public string textOverrideRight = null;
        public string graphemeLeft = null;
        public string graphemeRight = null;
        Vector locationTopLeft;
        Vector measuredTextSize;
        label_model textModel;
		
		
		public bool cursorDisplayState = false;
		/// <summary>Whether the label shows the numpad's cursor.</summary>
		public bool focused { set => cursorDisplayState = value; }

		public Vector maxSize = null;
		public bool isClickable = false;
		public bool isVisible = true;
        public Action<IGraphics, label_settings, Vector, Vector> iconRenderingDelegate;

        /// <summary>
        /// True only when the right grapheme is exactly the one compared here. In that case
        /// layoutText keeps it out of the text model.
        /// </summary>
        bool renderRightIcon
        {
            get
            {
                if (graphemeRight == null)
                {
                    return false;
                }
                return graphemeRight.Equals("⥃");
            }
        }

        /// <summary>
        /// The cursor width used when nextState gives none: 7 with no left grapheme, and 9
        /// otherwise.
        /// </summary>
        double defaultCursorWidth
        {
            get
            {
                if(graphemeLeft == null)
                {
                    return 7;
                }
                if(graphemeLeft.Equals("↘"))
                {
                    return 9;
                }
                return 9;
            }
        }

		/// <summary>
		/// Null until draw has set the top-left corner or while maxSize is unset. The region uses
		/// maxSize rather than the measured text size.
		/// </summary>
		public rectangle? maybeHitRegion {
			get{
				if (locationTopLeft==null || maxSize == null) {
					return null;
				}
				return new rectangle(locationTopLeft.x, locationTopLeft.y, maxSize.x, maxSize.y);
			}
		}

		public void layoutText(IG graphicsFactory) {
            textModel = new label_model(nextState.labelRenderInfo)
            {
                glyphTextLeft = textOverrideLeft,
                glyphTextRight = textOverrideRight,
                graphemeLeft = graphemeLeft,
                graphemeRight = renderRightIcon ? null : graphemeRight,
                cursorDisplayState = cursorDisplayState,
                cursorWidth = nextState.cursorWidth ?? defaultCursorWidth,
                rightPartWidth = nextState.rightPartWidth
            };
            measuredTextSize = ixsavo.model.design.beam.external_beam_drawing_model_link.beam_external_label.measureLabel(textModel, nextState.labelRenderInfo.spec);
            // maxSize is first taken from the measurement. After that only its width can grow, and
            // its height is kept. From (40, 12), a measurement of (55, 14) gives (55, 12), while
            // (30, 14) leaves (40, 12).
            maxSize = maxSize == null ? measuredTextSize : measuredTextSize.x > maxSize.x
              ? new Vector(measuredTextSize.x, maxSize.y)
              : maxSize;
      


        }


		public void draw(jalrofen.drawing.IGraphics g)
			{

			var layout_settings = nextState.labelRenderInfo.spec;

			// Centres the maxSize box on the adjusted centre, so maxSize must already be set,
			// normally by layoutText.
			locationTopLeft = nextState.labelRenderInfo.adjustedCenter - maxSize / 2;

			if (iconRenderingDelegate != null)
			{
				// The icon is given the text's width and a height of at most 11.
				var iconHeight = Math.Min(11, measuredTextSize.y);
				iconRenderingDelegate(g, layout_settings, locationTopLeft, new Vector(measuredTextSize.x, iconHeight));
			}

			textModel.draw(g);


			if (nextState.DisplayErrorState) {
				// The frame covers the text model's size, not maxSize. It is filled first and then
				// outlined at stroke width 2.
				var g_size = new Vector(textModel.width, textModel.height);
				g.fillRect(locationTopLeft, g_size, new SolidBrush(layout_settings.errorFrameColor));
				g.drawRect(locationTopLeft, g_size, new Pen { stroke = layout_settings.errorFrameColor, strokeWidth = 2 });


				if (!string.IsNullOrWhiteSpace(nextState.labelRenderInfo.ErrorMessage)) {
					var lint_label_size = g.layoutText(nextState.labelRenderInfo.ErrorMessage, layout_settings.defaultFont);
					// Centres the message under the label and clamps it to [0, g.width - width].
					// Math.Max is applied last, so a message wider than the surface starts at 0.
					// With width 300, message 80 and centre 290: min(220, 250) = 220.
					var label_x = Math.Max(0.0, Math.Min(g.width - lint_label_size.x, nextState.labelRenderInfo.adjustedCenter.x - lint_label_size.x / 2));
					var label_location = new Vector(label_x, locationTopLeft.y + textModel.height + 3);
					g.fillRect(label_location, lint_label_size, new SolidBrush(layout_settings.errorFrameColor));
					g.drawText(nextState.labelRenderInfo.ErrorMessage, layout_settings.defaultFont, label_location, layout_settings.lintFontPen);
				}

			}
		}


		public void formatTransparent(LabelViewState state){
			// Copies the render info with its colour replaced by the adjusted colour, along with
			// both widths. The cursor state, screen bounds and error flag are not copied.
			nextState.labelRenderInfo = state.labelRenderInfo with { color = state.labelRenderInfo.adjustedColor};
			nextState.rightPartWidth = state.rightPartWidth;
			nextState.cursorWidth = state.cursorWidth;
		}

        public void clearHookedState(){
			isClickable = false;
        }

        // A label's state, and the centre it is drawn about.
        public Label()
        {
            nextState = new LabelViewState();
        }

        public double adjustedCenterX
        {
            get => nextState.labelRenderInfo.location?.x ?? 0;
            // Each setter rebuilds the location and keeps the other coordinate. A null location
            // reads as 0, so setting X first gives (X, 0).
            set => nextState.labelRenderInfo.location = new Vector(value, adjustedCenterY);
        }

        public double adjustedCenterY
        {
            get => nextState.labelRenderInfo.location?.y ?? 0;
            set => nextState.labelRenderInfo.location = new Vector(adjustedCenterX, value);
        }
    }
}
