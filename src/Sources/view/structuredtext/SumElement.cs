/*
 * Draws one signed term: a plus or minus sign, then the inner text, wrapped in parentheses unless
 * the inner text is itself a SumElement, giving for example -(x) or -+(x).
 */
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.polyfill;
using _mi = System.Runtime.CompilerServices.MethodImplOptions;

namespace jalrofen.view.structuredtext {
    internal class SumElement : StructuredText {

        private bool positive = true; public bool isPositive { [MethodImpl(_mi.NoInlining)]set => positive = value; }
        private StructuredText inner; public StructuredText innerValue { [MethodImpl(_mi.NoInlining)]set => inner = value; }

        private Vector _size = null; public Vector size { [MethodImpl(_mi.NoInlining)]get => _size; [MethodImpl(_mi.NoInlining)]protected set => _size = value; }

        [MethodImpl(_mi.NoInlining)]
        public void draw(IGraphics g, Font font, SolidBrush brush, point pt)
        {
            g.pushMatrix();
            g.translate(pt.x, pt.y);
            bool enclose = !(inner is SumElement);
            // The sign and the opening bracket share a fixed box 9 wide and 25 high, and the inner
            // text starts at x 9.
            g.drawText((positive ? "+" : "-")+(enclose ? "(" : ""), font, brush, 0, 0, 9, 25);
            inner.draw(g, font, brush, new point(9, 0));
            // The closing bracket goes right after the inner text, so an inner width of 30 puts it
            // at x 39.
            g.drawText(enclose ? ")" : "", font, brush, enclose ? 9 + inner.size.x : 0, 0, 9, 25);
            g.popMatrix();
        }

        [MethodImpl(_mi.NoInlining)]
        public SumElement() : base() { }
    }
}
