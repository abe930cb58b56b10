/*
 * Helpers for placing and drawing boxed text labels. Two clamps keep a label's x inside a span.
 * DrawLabel paints a background, the text, an optional icon and a border around a location, and
 * its label_render_info overload only unpacks that record into it. applyRenderTransform sets a
 * rotation about the label's own location.
 */
using beamer.common.render;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.photoshop;
using jalrofen.vectors;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace beamer.view.drawing {
    static partial class EngineeringDrawing {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void adjustLabelLocation(ref double x,double labelSize,double minX,double maxX) {
			// Min runs before Max, so when the span is too narrow for both limits the lower bound
			// wins. Example: x 95, size 10 and span 0..100 give min(95, 90) = 90, then max(90, 10)
			// = 90; with span 0..15 the result is max(5, 10) = 10.
			x = Math.Min(x, maxX - labelSize);
			x = Math.Max(x, minX + labelSize);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void adjustCenteredLabelLocation(ref double x, double labelSize, double minX, double maxX) {
            // Same clamp with half the size, for a label centred on x: size 10 in span 0..100
            // keeps x within 5..95.
            x = Math.Min(x, maxX - labelSize / 2);
            x = Math.Max(x, minX + labelSize / 2);
        }

        /// <summary>
        /// Draws a label on the specified graphics object, using the specified label settings and a location and size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawLabel(IGraphics g, string str, jalrofen.vectors.Vector location, label_settings labelSettings, jalrofen.vectors.Vector labelSize,Action<IGraphics,label_settings,jalrofen.vectors.Vector,jalrofen.vectors.Vector> rightIconRenderingDelegate = null) {

            // Both handled alignments put the box centred on location, and only the StringFormat
            // passed to DrawString places the text inside it. The drawing order is background,
            // text, icon, then border, so the border lies over the icon. Any other alignment draws
            // nothing and only reports a message.
            if(labelSettings.StringFormat.Alignment == StringAlignment.Center) {
				location.y -= labelSize.y / 2;

				rectangle outerStringRect = new rectangle(location.x - (labelSize.x / 2), location.y, labelSize.x, labelSize.y);

				g.FillRectangle(new SolidBrush(labelSettings.BackgroundColor), outerStringRect);

				g.DrawString(str, labelSettings.Font, new SolidBrush(labelSettings.ForegroundColor), outerStringRect.toRectangleF(),labelSettings.StringFormat);

                // Here location is the box's top centre, since only y was shifted. The icon gets
                // the size grown by the padding on every side: 80 by 20 with padding 4 gives 88 by
                // 28.
                rightIconRenderingDelegate?.Invoke(g,labelSettings,labelSize + 2 * new Vector(labelSettings.Padding,labelSettings.Padding),location);

				g.DrawRectangle(new Pen(labelSettings.BorderColor,labelSettings.BorderWidth), outerStringRect);
			} else if(labelSettings.StringFormat.Alignment == StringAlignment.Near) {
				location.x -= labelSize.x / 2;
				location.y -= labelSize.y / 2;

				rectangle outerStringRect = new rectangle(location.x, location.y, labelSize.x, labelSize.y);

				g.FillRectangle(new SolidBrush(labelSettings.BackgroundColor), outerStringRect);

				g.DrawString(str, labelSettings.Font, new SolidBrush(labelSettings.ForegroundColor), outerStringRect.toRectangleF(),labelSettings.StringFormat);

                // Here location is the box's top left corner, since both coordinates were shifted.
                rightIconRenderingDelegate?.Invoke(g, labelSettings, labelSize + 2*new Vector(labelSettings.Padding, labelSettings.Padding),location);

				g.DrawRectangle(new Pen(labelSettings.BorderColor,labelSettings.BorderWidth), outerStringRect);
			} else {
				outputMessage("error:unhandled StringAlignment render case");
			}
		}

        /// <summary>
        /// Draws a label on the specified graphics object, using the specified label settings. 
        /// 
        /// This function is internally used by the label sprite object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawLabel(IGraphics g, label_render_info label, Action<IGraphics, label_settings, Vector, Vector> rightIconRenderingDelegate = null) {
            
            DrawLabel(g, label.value, label.location, label.settings, label.size, rightIconRenderingDelegate);
        }

        /// <summary>
        /// Sets transformation to draw a point label so that its X axis follows a quaternion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void applyRenderTransform(IGraphics g,label_render_info label) {

			Vector loc = label.myOwnLocation;

            g.applyRotation(loc.x, loc.y, label.renderAt.phi(), Quaternion.fromTo(label.renderAt,label.myOwnLocation));
		}

	}
}
