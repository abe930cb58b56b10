/*
 * Draws a concentrated force and its touch area. The touch rectangle sits at the load point, or at
 * the touch offset when that counts from the end, and is one margin wide on each side or on one
 * side depending on direction. drawForce paints the arrowhead as a filled triangle. Once a
 * magnitude value exists, the magnitude label is centred over the load's screen origin.
 */
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.scenarios;
using beamer.model.material;
using ixsavo.model.design.material;
using ixsavo.model.ixsavo.physics;
using ixsavo.model.ixsavo.design;
using ixsavo.model.design.loads;
using Newtonsoft.Json;
using ixsavo.model.design;
using jalrofen.app;
using ixsavo.view.beam.controller;
using jalrofen.utility;
using ixsavo.model.design.beam;
using ixsavo.model.design.supports;
using ixsavo.model.physics.calculation;
using ixsavo.model.physics.calculation.load;
using beamer.common;
using beamer.common.render;

namespace ixsavo.view.beam.loads
{
    class ForceView : LoadView
    {

        protected override string Label
        {
            get { return Unit; }
        }

        public override rectangle renderRectangle {get{
            
            // Counting from the end takes the box's x from the touch offset value and keeps
            // localStart.y.
            var is_from_edge = loadState.touch_rectangle_offset_x.axialOrientation==axial_orientation.from_end;

            var left_edge = is_from_edge?  new Vector(loadState.touch_rectangle_offset_x.value, localStart.y):localStart;

            var a_edge = Vector.right * (loadState.pointingForward ? jalrofen_view_settings.forceXTouchRectangleMargin : -jalrofen_view_settings.forceXTouchRectangleMargin);

            
            // The box starts at left_edge - a_edge and is 2 × margin wide. With margin 6 and an
            // edge at 50, a forward-pointing load gives 44..56, centred on the edge. Otherwise
            // a_edge is -6 and the box spans 56..68.
            return new rectangle(left_edge - a_edge, new Vector(System.Math.Abs(2 * a_edge.x), loadState.scaledArrowHeight));
            }
        }

        private double recenteringHeight { get { return -1 * unscaledArrowHeight / 2; } }

        protected override Vector screenLoadOriginRecentered {get { return new Vector(screenLoadOrigin.x, screenLoadOrigin.y + recenteringHeight); } }

        private double unscaledArrowHeight { get { return jalrofen_view_settings.forceMagnitudeArrowHeight * jalrofen_view_settings.forceMagnitudeDisplayScale; } }

        public ForceView()
        {
        }

        public override void setReadOnlyProperties()
        {
            ClickType = ClickTypes.concentratedForce;
            magnitudeLabelController.switchToStaticLabel();
            magnitudeLabelController.Label.clearHookedState();
        }


        protected override void renderInTouchRectangle(IGraphics g, Pen p){
            var center = (localStart + localEnd)/2;

            // The sign follows the normal's x, counting 0 as positive. The box is vertically
            // centred on the midpoint of start and end and is one scaled arrow height tall.
            var theSign = loadState.normalVector.x>=0?1: -1;
            g.drawRect(center.x + jalrofen_view_settings.forceYTouchRectangleMargin * theSign, center.y - loadState.scaledArrowHeight / 2, -jalrofen_view_settings.forceYTouchRectangleMargin, loadState.scaledArrowHeight, p);
        }

        /// <summary>
        /// The triangle's base lies 15 units to the sign's side of x and spans arrowHeight; its tip
        /// lies 15 units to the other side. With x = 100, y = 50, sign 1 and height 20, the points
        /// are (115, 40), (115, 60) and (85, 50). It is filled with the pen's stroke colour.
        /// </summary>
        public static void drawForce(IGraphics g, Pen pen, double x, double y, double sign, double arrowHeight){
            var halfHeight = arrowHeight / 2;
            var u = new Vector(x + sign * 15, y - halfHeight);
            var v = new Vector(x + sign * 15, y + halfHeight);
            var w = new Vector(x - sign * 15, y);

            g.fillPath(new Path[]
            {
            new Path {
                points = new Vector[] { u, v, w},
                closed = true
                }
            }, pen.stroke);
        }
        

        public override void layoutMagnitudeLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
        {
            // Without a magnitude value the label is not moved. Its y comes from the lever arm as
            // in the distributed view, and its x is the load's screen origin.
            if (magnitudeLabel.HasValue) {
                magnitudeLabelController.LabelLayout = LabelLayout.getScreenCentered(screenLoadOrigin.x, beamView.getScreenCenterY() - beamView.renderSettings.SpacePerBeamLengthUnit * leverArm, 0, 0, true, nudgeDirectionUp: false);
                magnitudeLabelController.updateScreenPosition();
            }
   }

        void drawEdgePointingIcon(IGraphics g, label_settings settings, Vector location, Vector size){
            var r = rectangle.FromTopLeft(location, size);
            // g1 and g2 weight the corners by 3/8 each and the centres by 1/8 each, which makes
            // them the same point.
            var g1 = (((r.corner1 + r.corner2) * 3) + r.center + r.center2) / 8;
            var g2 = (((r.corner2 + r.corner1) * 3) + r.center2 + r.center) / 8;

            g.drawLine(r.corner1, g1, settings.lineStyle);
            g.drawLine(g2, r.corner2, settings.lineStyle);

            drawGrabHandles();
        }

        void drawGrabHandles(){
        }
}

}
