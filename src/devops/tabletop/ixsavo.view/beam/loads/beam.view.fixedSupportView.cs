/*
 * Views for loads drawn across a span: a distributed force, beam weight as a read-only, flipped
 * and non-clickable distributed force, and a fixed support. Each builds its touch rectangle from
 * localStart and localEnd, moved inward or outward by a margin depending on whether the touch
 * offset counts from the end. renderInTouchRectangle draws the same box. layoutMagnitudeLabels
 * places the labels at the span's midpoint or at the support centre. A distributed force also
 * carries a middle position label that is bound to the same controller as the load.
 */
using System;
using System.Linq;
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
using jalrofen.config;

namespace ixsavo.view.beam.loads
{
    class BeamWeightView : DistributedForceView
    {

        /// <summary>
        /// The base call comes first because it sets ClickType to distributed. Reversing the order
        /// would leave the weight view clickable as a distributed load.
        /// </summary>
        public override void setReadOnlyProperties()
        {
            base.setReadOnlyProperties();
            ClickType = ClickTypes.notADirectlyClickableThingCheckTheBeam;
            isFlipped = true;
            doNotAdjustPen = true;
            // Both the current and the previous magnitude labels are made unclickable.
            magnitudeLabelController.Label.isClickable = false;
            previousMagnitudeLabel.isClickable = false;
            clearHookedState();
        }

        internal override void drawBoundingBox(IGraphics g)
        {
            // drawLineMarkers empties its list after drawing, so the markers queued by the length
            // layout are drawn only once.
            base.drawBoundingBox(g);
            //  in an isolated function because weight can come with deep nested labels, that we may want to suppress
            lengthLabelLayoutView.drawLineMarkers(g);
        }

    }
    class DistributedForceView : LoadView
    {


        public ClickTypes ClickType = ClickTypes.distributed;

        public bool isFlipped = false;
        public bool doNotAdjustPen = false;

        /// <summary>
        /// Only the left and middle position labels are exposed as position markers.
        /// </summary>
        protected override IBeamObjectLabelController[] PositionMarkers { get { return new IBeamObjectLabelController[] { leftPositionLabelController, middlePositionLabelController }; } }

        private readonly IBeamObjectLabelController middlePositionLabel;


        protected override string Label
        {
            get
            {
                return Unit;
            }
        }

        /// <summary>
        /// Counting from the start narrows the span by the margin at each end; counting from the
        /// end widens it. With start 10, end 90 and margin 5, that gives 15..85 or 5..95. Min and
        /// Abs keep the width non-negative whichever end is larger. The rectangle is one arrow
        /// height tall.
        /// </summary>
        public override rectangle renderRectangle{get{
            var is_from_edge = touchState.touch_rectangle_offset_x.axialOrientation==axial_orientation.from_end;
                var edge_multiplier = is_from_edge ? -1 : 1;
                var x1 =  (localStart.x + edge_multiplier * jalrofen_view_settings.forceXTouchRectangleMargin);
                var x2 =  (localEnd.x - edge_multiplier * jalrofen_view_settings.forceXTouchRectangleMargin);
                var top = localStart.y - recenteringHeight;
            return new rectangle(Math.Min(x1, x2), top, Math.Abs(x1-x2), unscaledArrowHeight);
        }
    }

        public IBeamObjectLabelController middlePositionLabelController { get { return middlePositionLabel; } }

        /// <summary>
        /// Minus half the scaled arrow height; a height of 20 gives -10. Both recentred origins add
        /// this to their y.
        /// </summary>
        private double recenteringHeight { get { return -1 * unscaledArrowHeight / 2; } }

        protected override Vector screenLoadOriginRecentered { get { return new Vector(screenLoadOrigin.x, screenLoadOrigin.y + recenteringHeight); } }

        protected override Vector screenLoadOriginRecentered2 { get { return new Vector(screenLoadOrigin2.x, screenLoadOrigin2.y + recenteringHeight); } }

        private double unscaledArrowHeight { get { return jalrofen_view_settings.forceMagnitudeArrowHeight * jalrofen_view_settings.forceMagnitudeDisplayScale; } }


        /// <summary>
        /// The middle label controller is created once and is readonly. bindToController later
        /// attaches it to the load's controller.
        /// </summary>
        public DistributedForceView()
        {
            middlePositionLabel = new LengthLabelController();
        }


        /// <summary>
        /// After the base binding, the middle label gets the same controller, the load-or-support
        /// marker type and the shared label interaction.
        /// </summary>
        public override void bindToController(AbstractLoadOrSupportInteractionController controller, BeamView beamView)
        {
            base.bindToController(controller, beamView);

            middlePositionLabelController.viewModelController = controller;
            middlePositionLabelController.MarkerType = MarkerType.LOAD_OR_SUPPORT;
            middlePositionLabelController.interactionDelegate = labelInteraction;
        }


        /// <summary>
        /// Resets the click type and makes the middle label static. The magnitude label is not
        /// changed here.
        /// </summary>
        public override void setReadOnlyProperties()
        {
            ClickType = ClickTypes.distributed;
            middlePositionLabelController.switchToStaticLabel();
        }


        protected override void renderInTouchRectangle(IGraphics g, Pen pen)
        {
            // Reads the orientation from loadState, whereas renderRectangle reads it from
            // touchState. The box is drawn from x1, with the distance between x1 and x2 as its
            // width.
            var is_from_edge = loadState.touch_rectangle_offset_x.axialOrientation==axial_orientation.from_end;

            var edge_multiplier = is_from_edge ? -1 : 1;
            var x1 =  (localStart.x + edge_multiplier * jalrofen_view_settings.forceXTouchRectangleMargin);
            var x2 =  (localEnd.x - edge_multiplier * jalrofen_view_settings.forceXTouchRectangleMargin);
            var top = localStart.y - recenteringHeight;

            g.drawRect(x1, top, Math.Abs(x1-x2), unscaledArrowHeight, pen);
        }




        /// <summary>
        /// A committed middle label sits at the span midpoint at baseline - 7, and a committed
        /// magnitude label at baseline - 5. The magnitude label is styled as preselected or
        /// unselected.
        /// </summary>
        public override void layoutMagnitudeLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
        {
            if (middlePositionLabelController.isCommitted){
                middlePositionLabelController.displayedLabel.adjustedCenterX = (localStart.x + localEnd.x) / 2;
                middlePositionLabelController.displayedLabel.adjustedCenterY = largeLabelBaseline -5 -2;
            }


            if (magnitudeLabelController.isCommitted){
				if (isPreselected) {
						magnitudeLabelController.Label.nextState.apply(beamView.stylesheet.enlargedPreselectedLabelStyling);
				} else {
					magnitudeLabelController.Label.nextState.apply(beamView.stylesheet.enlargedUnselectedLabelStyling);
				}
                magnitudeLabelController.Label.adjustedCenterX = (localStart.x + localEnd.x) / 2;
                magnitudeLabelController.Label.adjustedCenterY = largeLabelBaseline -5;
            }
            if (magnitudeLabel.HasValue) {
                // x is the midpoint of the two screen origins. y is the screen centre minus the
                // lever arm in screen units: a centre of 300, 40 units per length and a lever arm
                // of 0.5 give 280.
                magnitudeLabelController.LabelLayout = LabelLayout.getScreenCentered((screenLoadOrigin.x + screenLoadOrigin2.x) / 2, beamView.getScreenCenterY() - beamView.renderSettings.SpacePerBeamLengthUnit * leverArm, 0, 0, true, nudgeDirectionUp: false);
                magnitudeLabelController.updateScreenPosition();
            }
        }


        void drawCenterPointingIcon(IGraphics g, label_settings settings, Vector location, Vector size){
            
            var r = rectangle.FromTopLeft(location, size);
            // g1 weights corner1 and the centre by 3/8 each and center2 and corner2 by 1/8 each.
            // g2 does the same with the two corners swapped. The two lines cross the box from
            // opposite corners.
            var g1 = (((r.corner1 + r.center) * 3) + r.center2 + r.corner2) / 8;
            var g2 = (((r.corner2 + r.center) * 3) + r.center2 + r.corner1) / 8;

            g.drawLine(r.corner1, g2, settings.lineStyle);
            g.drawLine(g1, r.corner2, settings.lineStyle);

            drawCenterGrabHandles();
        }

        void drawCenterGrabHandles(){
        }

        void drawEdgePointingIcon(IGraphics g, label_settings settings, Vector location, Vector size)
        {
            var r = rectangle.FromTopLeft(location, size);
            // Both points weight the two corners by 3/8 each and the two centres by 1/8 each, so
            // g1 and g2 are the same point and the two lines meet there.
            var g1 = (((r.corner1 + r.corner2) * 3) + r.center + r.center2) / 8;
            var g2 = (((r.corner2 + r.corner1) * 3) + r.center2 + r.center) / 8;
            g.drawLine(r.corner1, g1, settings.lineStyle);
            g.drawLine(g2, r.corner2, settings.lineStyle);

            drawEdgeGrabHandles();
        }

        void drawEdgeGrabHandles()
        {
        }

        void drawHandleTitles()
        {
        }

    }



    class FixedSupportView : LoadView
    {

        protected override string Label
        {
            get { return Unit; }
        }

        /// <summary>
        /// Half the support arrow height, scaled.
        /// </summary>
        private double halfHeight { get { return jalrofen_view_settings.supportMagnitudeArrowHeight / 2 * jalrofen_view_settings.forceMagnitudeDisplayScale; } }

        public override jalrofen.drawing.rectangle renderRectangle
        {
            get
            {
                var is_from_edge = touchState.touch_rectangle_offset_x.axialOrientation == axial_orientation.from_end;

                var edge_multiplier = is_from_edge ? -1 : 1;
                var x1 = (localStart.x + edge_multiplier * jalrofen_view_settings.forceXTouchRectangleMargin);
                var x2 = (localEnd.x - edge_multiplier * jalrofen_view_settings.forceXTouchRectangleMargin);
                var top = localStart.y - halfHeight;
                // The box begins one halfHeight before localStart.y and is four halfHeights tall.
                // With an arrow height of 10 at scale 1, it spans y - 5 to y + 15.
                return new rectangle(Math.Min(x1, x2), top, Math.Abs(x1 - x2), jalrofen_view_settings.supportMagnitudeArrowHeight * 2 * jalrofen_view_settings.forceMagnitudeDisplayScale);
            }
        }


        public FixedSupportView()
        {
        }

        /// <summary>
        /// Makes the support a result that is not edited: it gets the support-result click type and
        /// a static magnitude label.
        /// </summary>
        public override void setReadOnlyProperties()
        {
            ClickType = ClickTypes.supportResult;
            magnitudeLabelController.switchToStaticLabel();
            clearHookedState();
        }


        protected override void renderInTouchRectangle(IGraphics g, Pen pen)
        {
            var is_from_edge = loadState.touch_rectangle_offset_x.axialOrientation == axial_orientation.from_end;

            var edge_multiplier = is_from_edge ? -1 : 1;

            // Recomputes the same value as the halfHeight property, so the drawn box matches
            // renderRectangle.
            var halfHeight = jalrofen_view_settings.supportMagnitudeArrowHeight / 2 * jalrofen_view_settings.forceMagnitudeDisplayScale;

            var x1 =  (localStart.x + edge_multiplier * jalrofen_view_settings.forceXTouchRectangleMargin);
            var x2 =  (localEnd.x - edge_multiplier * jalrofen_view_settings.forceXTouchRectangleMargin);
            var top = localStart.y - halfHeight;

            g.drawRect(x1, top, Math.Abs(x1-x2), jalrofen_view_settings.supportMagnitudeArrowHeight*2 * jalrofen_view_settings.forceMagnitudeDisplayScale, pen);
        }

    

        public override void layoutMagnitudeLabels(jalrofen.drawing.IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
        {
            // The force and moment label pairs are laid out together about the support centre's
            // screen x. Both are then moved to their screen positions.
            layoutAndStyleMarkers(new (results_label?, IBeamObjectLabelController)[] { (magnitudeLabel, magnitudeLabelController), (momentResultLabel, momentLabelController) },
                graphicsFactory, modelXToScreen(supportCenterX), stringLineLayout, largeLabelBaseline);
            magnitudeLabelController.updateScreenPosition();
            momentLabelController.updateScreenPosition();
        }




        void drawGrabHandles()
        {
        }

        void drawCenterPointingIcon(IGraphics g, label_settings settings, Vector location, Vector size)
        {
            var r = rectangle.FromTopLeft(location, size);
            // The same crossing icon as the distributed view, built from the same corner and
            // centre weights.
            var g1 = (((r.corner1 + r.center) * 3) + r.center2 + r.corner2) / 8;
            var g2 = (((r.corner2 + r.center) * 3) + r.center2 + r.corner1) / 8;
            g.drawLine(r.corner1, g2, settings.lineStyle);
            g.drawLine(g1, r.corner2, settings.lineStyle);

            drawIconHandles();
        }

        void drawIconHandles()
        {
        }

        void drawEdgePointingIcon(IGraphics g, label_settings settings, Vector location, Vector size)
        {
            var r = rectangle.FromTopLeft(location, size);
            var g1 = (((r.corner1 + r.corner2) * 3) + r.center + r.center2) / 8;
            var g2 = (((r.corner2 + r.corner1) * 3) + r.center2 + r.center) / 8;
            g.drawLine(r.corner1, g1, settings.lineStyle);
            g.drawLine(g2, r.corner2, settings.lineStyle);

            drawIconHandles();
        }
    }
}
