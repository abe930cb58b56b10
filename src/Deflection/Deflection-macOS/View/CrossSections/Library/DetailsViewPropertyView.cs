using jalrofen.core.config;
using jalrofen.drawing;

namespace ixsavo.view.crosssections.library
{
    class DesignationNamePropertyView : DetailsViewPropertyView
    {
        public beamer.crosssection.info.ShapeInfo shapeInfo
        {
            set
            {
                designatedShapeInfo = value;
                setNeedsDisplay();
            }
        }
        private beamer.crosssection.info.ShapeInfo designatedShapeInfo;

        protected override void drawForegroundHandler(jalrofen.drawing.IGraphics g)
        {
            base.drawForegroundHandler(g);

            if (designatedShapeInfo is null)
            {
                return;
            }

            var designation = designatedShapeInfo.getPropertyScalar(beamer.model.db.shape_property_key.libraryDesignation);

            var designationFont = Deflection.Scheme.BodyFont.descaledFont(0.75);
            const int subscriptTransformAmount = 5;
            var preferredX = (designation.text.Length - subscriptTransformAmount + 5) * designationFont.characterWidth;
            g.drawStyledText(designation, new rectangle(preferredX, 3, width - preferredX - Deflection.Scheme.cellPadding, height - 6), TextJustification.right, false);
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
            const double kBarWidth = 4;

            if (StyleAsClickable)
            {
                g.fillRect(new rectangle(2, 5, kBarWidth, height - 10).quickInset(1));
            }
        }
    }
}
