/*
 * Draws the ruler's two position labels. On every draw it recomputes their widths, texts,
 * paddings, height offsets and touch targets, and sets the controller's side direction. The
 * ruler's place is kept relative to the frame's left edge, so moving the frame moves the ruler
 * with it. draw needs both label controllers, and the right one's parent controller, to be set.
 */
using System;
using beamer.views.crosssection;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.settings;
using Jalrofen.Views.Crosssection.UICrosssectionProfilePlacer;
using KGySoft.CoreLibraries;
using ixsavo.view.beam;

namespace ixsavo.view.design.ruler
{
    internal class RulerView
    {
        /// <summary>
        /// Half of the height left below the labels' top line plus one. For example, a frame 101
        /// high gives (101 − 48) / 2 = 26.5.
        /// </summary>
        public double rowHeight { get { return (frame.h - (lengthLabelsTop + 1)) / 2; } }
        private double selectedLabelHeight { get { return frame.h - lengthLabelsTop; } }

        public rectangle frame;

        private double lengthLabelsTop = 47;


        RulerEditLabelController _leftPositionLabelController, _rightPositionLabelController;
        internal readonly LengthLabelLayoutView lengthLabelLayoutView;

        public RulerView()
        {
            lengthLabelLayoutView = new LengthLabelLayoutView();
        }

        public RulerEditLabelController leftPositionLabelController { get { return _leftPositionLabelController; } set { _leftPositionLabelController = value; } }
        public RulerEditLabelController rightPositionLabelController { get { return _rightPositionLabelController; } set { _rightPositionLabelController = value; } }

        private double rulerPosition;

        /// <summary>
        /// Set in screen x and stored from the frame's left: with frame.x 30, setting 130 stores
        /// 100.
        /// </summary>
        public double rulerScreenLocation { get { return rulerPosition + frame.x; } set { rulerPosition = (value - frame.x); } }
        private double stickyRadius { get { return 7.5; } }

        public void draw(IG graphicsFactory, IGraphics g)
        {
            // This must run before each label's layout, which reads the widths, paddings and
            // offsets set here. It receives the frame-relative position.
            layoutDuringDraw(graphicsFactory, frame.w, _rightPositionLabelController.parentController, _rightPositionLabelController.parentController.userUnits.notation, rulerPosition);
            _leftPositionLabelController.layout(this.frame);
            _leftPositionLabelController.paint(g);
            _rightPositionLabelController.layout(this.frame);
            _rightPositionLabelController.paint(g);
        }

        public void layout(rectangle frame)
        {
            this.frame = frame;
        }

        public void layoutDuringDraw(IG graphicsFactory, double xSpan, SelectableController controller, number_display_formatting notation, double x)
        {
            double alignmentExpansion = 0;

            // (23 + 16) / 2 is integer division, giving 19.
            var width = (23 + 16) / 2 + lengthLabelLayoutView.measureLabelsSpansUsingCurrentSettings(controller, graphicsFactory, notation).w;
            _rightPositionLabelController.adjustedLabelWidthExpansion = width - 23;
            _rightPositionLabelController.labelPadding = new vec4(0, 16, 0, 16);
            _rightPositionLabelController.labelHeightOffset = -5;

            _rightPositionLabelController.touchTargetOffset = new vec4(0, 12, 0, 12);

            // A width over 92 selects the span text; otherwise the number text is used.
            _rightPositionLabelController.currentLabel = width > 92 ? jalrofen.localization.LocalizedStrings._0_SPAN : jalrofen.localization.LocalizedStrings.N_0;
            _rightPositionLabelController.height = 45;

            _rightPositionLabelController.currentLabel = RectangleAppearance.getAdjustedLabel(_rightPositionLabelController, graphicsFactory, _rightPositionLabelController.labelPadding, _rightPositionLabelController.currentLabel);
            // 244 / 5 is integer division (48), and alignmentExpansion stays 0.
            double rightLabelLeft = x + alignmentExpansion + (7.0 / 17) * (frame.w - (244 / 5));
            double leftLabelLeft = (1 - 0.49) * 23.4 + (7.0 / 17) * (frame.w - (244 / 5));

            // The direction checks run in order, and the last one that holds decides. labelFrame.w
            // still holds the previous draw's layout, which is 0 before the first layout.
            if (24 + x - alignmentExpansion >= (Math.Max((leftLabelLeft), rightLabelLeft)) + frame.x)
            {
                controller.direction = SelectableController.Direction.right;
                _leftPositionLabelController.labelHeightOffset = 0;

            }

            if (((5 + xSpan) / 5) * 17 - (42 / 5) - x - _rightPositionLabelController.labelFrame.w + (alignmentExpansion * 2) + 7 <= (Math.Min(rightLabelLeft, leftLabelLeft)))
            {
                controller.direction = SelectableController.Direction.left;
                _rightPositionLabelController.labelHeightOffset = 0;
            }
            // The labels are measured again because the direction set above may change the
            // measurement.
            width = (23 + 16) / 2 + lengthLabelLayoutView.measureLabelsSpansUsingCurrentSettings(controller, graphicsFactory, notation).w;
            _leftPositionLabelController.adjustedLabelWidthExpansion = width - 23;
            _leftPositionLabelController.labelPadding = new vec4(0, 16, 0, 16);
            _leftPositionLabelController.labelHeightOffset = -5;

            _leftPositionLabelController.touchTargetOffset = new vec4(0, 12, 0, 12);
            _leftPositionLabelController.currentLabel = width > 92 ? jalrofen.localization.LocalizedStrings._0_SPAN : jalrofen.localization.LocalizedStrings.N_0;

            _leftPositionLabelController.height = 45;


            _leftPositionLabelController.currentLabel = RectangleAppearance.getAdjustedLabel(_leftPositionLabelController, graphicsFactory, _leftPositionLabelController.labelPadding, _leftPositionLabelController.currentLabel);

            // These touch targets replace the ones set earlier in this method.
            _leftPositionLabelController.touchTargetOffset = new vec4(16, 16, 9, 16);
            _rightPositionLabelController.touchTargetOffset = new vec4(9, 16, 16, 16);

            // The selected directions are tested last, so they win over right and left.
            if (24 - alignmentExpansion + x >= frame.w - ((24 + _rightPositionLabelController.labelFrame.w) + alignmentExpansion - 7))
            {
                controller.direction = SelectableController.Direction.rightSelected;
                _rightPositionLabelController.labelHeightOffset = -5;

            }

            if ((5 + xSpan) * 5 - 42 - 7 - x <= (24 + leftLabelLeft) + _leftPositionLabelController.labelFrame.w + (alignmentExpansion))
            {
                controller.direction = SelectableController.Direction.leftSelected;
                _leftPositionLabelController.labelHeightOffset = -5;

            }
        }
    }
}
