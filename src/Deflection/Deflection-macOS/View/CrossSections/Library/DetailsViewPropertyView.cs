/*
 * Draws rows of a shape's details panel. DesignationNamePropertyView prints the stored shape's
 * designation over the inherited row drawing. DetailsViewPropertyView picks the bold or small-bold
 * title font and draws a thin blue bar when the row is styled as clickable. Its adapter members
 * fetch a description for propertyKey, set the row's bounds, gate taps on the interactive flag and
 * detach the row from its parent once.
 */
using jalrofen.core.config;
using jalrofen.drawing;
using System;
using System.Collections.Generic;
using beamer.model.crosssection;
using beamer.model.db;
using jalrofen.app;
using jalrofen.numerics;
using jalrofen.view;

namespace ixsavo.view.crosssections.library
{
    class DesignationNamePropertyView : DetailsViewPropertyView
    {
        public beamer.crosssection.info.ShapeInfo shapeInfo
        {
            set
            {
                // The setter keeps the info and invalidates, so the designation is drawn on the
                // next paint rather than straight away.
                designatedShapeInfo = value;
                setNeedsDisplay();
            }
        }
        private beamer.crosssection.info.ShapeInfo designatedShapeInfo;

        void setNeedsDisplay() => invalidate();

        protected override void drawForegroundHandler(jalrofen.drawing.IGraphics g)
        {
            base.drawForegroundHandler(g);

            if (designatedShapeInfo is null)
            {
                return;
            }

            // Prefers the FPS designation, then the SI one, and draws an empty string when both
            // are null.
            var designation = designatedShapeInfo.designationFPS ?? designatedShapeInfo.designationSI ?? "";

            var designationFont = new Font(Deflection.Scheme.BodyFont.fontName, Deflection.Scheme.BodyFont.fontSize * 0.75);
            const int subscriptTransformAmount = 5;
            // The two fives cancel, so x is length × font size × 0.6. For example, an 8-character
            // designation at font size 10 starts at x = 48.
            var preferredX = (designation.Length - subscriptTransformAmount + 5) * designationFont.fontSize * 0.6;
            // The text box runs from x to the cell padding on the right, and from 3 below the top
            // to 3 above the bottom.
            g.DrawString(designation, designationFont, new SolidBrush(colors.Black), preferredX, 3, frame.Width - preferredX - Deflection.Scheme.cellPadding, frame.Height - 6);
        }
    }

    class DetailsViewPropertyView : PropertyView
    {
        public beamer.model.db.shape_property_key propertyKey;
        public bool IsBold;

        public bool StyleAsClickable;
        public bool isChecked;

        protected override Font TitleFont
        {
            get
            {
                return IsBold ? Deflection.Scheme.BoldLabelFont : Deflection.Scheme.SmallBoldLabelFont;
            }
        }

        protected override void drawForegroundHandler(jalrofen.drawing.IGraphics g)
        {
            base.drawForegroundHandler(g);
            const double kBarWidth = 4;

            if (StyleAsClickable)
            {
                // The bar starts at x = 3 and is kBarWidth − 2 = 2 wide. It leaves 6 free above
                // and below, so on a 40-high row it runs from y = 6 to 34.
                g.fillRect(new rectangle(3, 6, kBarWidth - 2, frame.Height - 12), colors.DodgerBlue);
            }
        }

        /// <summary>
        /// While this is false, taps still reach Action, but the handler given to offlineTapHandler
        /// is not called.
        /// </summary>
        internal bool interactive;
        public shape_property_key property => propertyKey;
        public property_button button => new property_button(this);
        public double opacity { set => alpha = value; }
        /// <summary>Runs when the row is tapped while it is interactive.</summary>
        public Action<DetailsViewPropertyView> offlineTapHandler { set => Action = _ => { if (interactive) value?.Invoke(this); }; }
        /// <summary>
        /// Asks the finder for this row's propertyKey description under the binding, then hands it
        /// to receivePropertyInfo, which sets the caption and sub-caption and redraws.
        /// </summary>
        public void receiveProps(SummaryItemsFinder finder, CrossSectionModelBinding binding) => receivePropertyInfo(finder.generatePropDescription(binding, propertyKey));
        public void sendProps(Rect frame, double width) { set_bounds(frame); HeightConstraint = frame.height; }
        internal Action detach;
        /// <summary>
        /// Clears detach after running it, so a second call does nothing.
        /// </summary>
        public void removeFromParent() { detach?.Invoke(); detach = null; }
    }
}
