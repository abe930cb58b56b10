/*
 * Draws a text with a smaller subscript at its lower right and a superscript at its upper right.
 * draw places both after the main text using textSize, so textSize, subscriptSize and
 * superscriptSize must be set before it is called.
 */
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.vectors;
using _mi = System.Runtime.CompilerServices.MethodImplOptions;

namespace jalrofen.view.structuredtext {
    internal class SubscriptedText : StructuredText {

        string text; public string Text { [MethodImpl(_mi.NoInlining)]set => text = value; }
        string subscript; public string Subscript { [MethodImpl(_mi.NoInlining)]set => subscript = value; }
        string superscript; public string Superscript { [MethodImpl(_mi.NoInlining)]set => superscript = value; }

        private const double subscript_offset_x = 5.0 / 100.0;
        /// <summary>
        /// The subscript starts 90% of the way down the main text: with a text height of 20, it
        /// sits at y 18.
        /// </summary>
        private const double subscript_offset_y = 90.0 / 100.0;
        private const double subscript_scaling = 70.0 / 100.0;

        private  Vector textSize;
        private  Vector subscriptSize;
        private  Vector superscriptSize;

        private Vector _size = null; public Vector size { [MethodImpl(_mi.NoInlining)]get => _size; [MethodImpl(_mi.NoInlining)]protected set => _size = value; }

        private Vector relativeSubscriptLocation { [MethodImpl(_mi.NoInlining)]get => new Vector(textSize.x, textSize.y * subscript_offset_y); }
        private Vector relativeSuperscriptLocation { [MethodImpl(_mi.NoInlining)]get => new Vector(textSize.x, 0); }
        

        [MethodImpl(_mi.NoInlining)]
        public void draw(IGraphics g, Font font, SolidBrush brush, point topleft)
        {
            // The small font is 70% of the given size, so 14 becomes 9.8.
            Font subscriptFont = new Font(font.fontName, font.fontSize * subscript_scaling);

            var subscriptTopLeft = topleft+relativeSubscriptLocation;
            var superscriptTopLeft = topleft+relativeSuperscriptLocation;

            g.drawText(text, font, brush, topleft, textSize.x, textSize.y);

            g.pushMatrix();
            g.translate(subscriptTopLeft);
            // The scale applies on top of the smaller font. With size 14, the glyphs end up at 9.8
            // × 0.7, about 6.9, and the subscriptSize box shrinks the same way.
            g.scale(subscript_scaling, subscript_scaling);
            g.drawText(subscript, subscriptFont, brush, 0, 0, subscriptSize.x, subscriptSize.y);
            g.popMatrix();

            g.pushMatrix();     
            // The superscript's top lines up with the top of the main text, just after its width.
            g.translate(superscriptTopLeft);
            g.scale(subscript_scaling, subscript_scaling);
            g.drawText(superscript, subscriptFont, brush, 0, 0, superscriptSize.x, superscriptSize.y);
            g.popMatrix();
        }
        [MethodImpl(_mi.NoInlining)]
        public SubscriptedText() : base() { }
    }
}
