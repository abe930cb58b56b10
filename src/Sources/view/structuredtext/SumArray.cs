/*
 * Draws a row of StructuredText elements from left to right, each one after the previous element's
 * width plus a gap of signSpacing.x. When maxWidth is set, only elements that pass its width test
 * are drawn. lineHeight and signSpacing must be set before draw.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.polyfill;
using jalrofen.utils;
using _mi = System.Runtime.CompilerServices.MethodImplOptions;

namespace jalrofen.view.structuredtext {
    internal class SumArray : StructuredText {

        public List<StructuredText> elements;
        private Vector _size = null; public Vector size { [MethodImpl(_mi.NoInlining)]get => _size; [MethodImpl(_mi.NoInlining)]protected set => _size = value; }

        private Vector signSpacing;
        private double lineHeight;

        private double? _maxWidth = null; public double? maxWidth { [MethodImpl(_mi.NoInlining)]set => _maxWidth = value; }


        private readonly double paddingBetweenSigns = 10;
        private readonly double indent = 22;

        [MethodImpl(_mi.NoInlining)]
        public void draw(IGraphics g, Font font, SolidBrush brush, point pt)
        {
            point ptStart = pt.clone();
            // A null maxWidth keeps every element. Otherwise each element's size is measured
            // against the starting point with point.distxBetween.
            var sumCurated = (_maxWidth == null) ? elements : elements.Filter(
                e => point.distxBetween(e.size, ptStart) <= _maxWidth
            );
            "sumCurated.foreach".debugMsg();
            sumCurated.debugEach();
            g.pushMatrix();
            // Everything drawn is shifted down by half the line height.
            g.translate(0, lineHeight/2);
            for (int i = 0; i < sumCurated.Count; i++)
            {
                StructuredText element = sumCurated[i];
                bool firstElement = i == 0;
                // Widths of 30 and 40 with a spacing of 10, starting from x 0, put the first
                // element at 0, the second at 40, and a third at 90.
                point at = new point(pt.x+(firstElement?0:signSpacing.x), pt.y);
                sumCurated[i].draw(g, font, brush, at);
                pt = new point(at.x + element.size.x, pt.y);
            }
            g.popMatrix();            
        }

        [MethodImpl(_mi.NoInlining)]
        public SumArray() : base() { }
    }
}
