using jalrofen.view;

namespace ixsavo.view.design.limitscard
{
    /// <summary>A card's label: its text, font and color; foldable when it may wrap.</summary>
    class Label : PortableLabelView
    {
        public bool isFoldable { get; set; }

        public jalrofen.drawing.Font font { set { Font = value; } }

        public jalrofen.drawing.color foreColor { set { TextColor = value; } }

        public new TextAlignment TextAlignment
        {
            set
            {
                base.TextAlignment = value == TextAlignment.START ? PTextAlignment.left : value == TextAlignment.END ? PTextAlignment.right : PTextAlignment.center;
            }
        }
    }
}
