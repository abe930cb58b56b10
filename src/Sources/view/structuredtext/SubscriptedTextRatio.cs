/*
 * Draws a fraction: the numerator centred on top, the denominator centred below, and a rule across
 * the full width between them. It relies on _size, size1 and size2 holding the overall, numerator
 * and denominator sizes before draw runs.
 */
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.vectors;
using _mi = System.Runtime.CompilerServices.MethodImplOptions;

namespace jalrofen.view.structuredtext {
    internal class SubscriptedTextRatio : StructuredText {
        
        private StructuredText numerator = null; public StructuredText Numerator { [MethodImpl(_mi.NoInlining)]set => numerator = value; }
        private StructuredText denominator = null; public StructuredText Denominator { [MethodImpl(_mi.NoInlining)]set => denominator = value; }

        private Vector _size = null; public Vector size { [MethodImpl(_mi.NoInlining)]get => _size; [MethodImpl(_mi.NoInlining)]private set => _size = value; }

        private Vector size1;
        private Vector size2;
        
        [MethodImpl(_mi.NoInlining)]
        public void draw(IGraphics g, Font font, SolidBrush brush, point pt)
        {
            double multx = _size.x;

            g.pushMatrix();
                g.translate(pt.x, pt.y);
                // For centring, a width of 40 and a numerator 20 wide put the numerator at x 10.
                numerator.draw(g, font, brush, new point(_size.x/2-size1.x/2, 0));
                // With a numerator 20 high, the rule sits at y 20.2 and the denominator starts at
                // 20.8, just below it.
                denominator.draw(g, font, brush, new point(_size.x/2-size2.x/2, size1.y*1.04));
                g.beginPath();
                    g.moveTo(0, size1.y*1.01);
                    g.lineTo(multx, size1.y*1.01);
                g.closePath();
                g.stroke(brush);
            g.popMatrix();
        }

        [MethodImpl(_mi.NoInlining)]
        public SubscriptedTextRatio() : base() { }
    }
}
