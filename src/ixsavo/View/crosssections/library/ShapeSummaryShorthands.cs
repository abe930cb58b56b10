/*
 * Extension members the section summary uses: queries and merges on ShapeInfo, frame sizes and
 * graphics for portable views, and drawing on IGraphics. The setters store font, alignment and pen
 * per graphics object in a weak table. Later drawText and fillRoundRect calls on that same object
 * use those stored settings.
 */
using System.Collections.Generic;
using System.Linq;
using beamer.crosssection.info;
using beamer.model.db;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.view;

namespace ixsavo.view.crosssections.library
{
    static class ShapeSummaryShorthands
    {
        extension(ShapeInfo shape)
        {
            public bool HasPolarItems => shape.getOptionalValue(shape_property_key.polar_radius_of_gyration) != null;
            /// <summary>Takes the other's values for the columns this section's row lacks.</summary>
            public void AssignSidePropertiesForON(ShapeInfo other) { if (other != null && other != shape) foreach (var kv in other.StringValues) if (!shape.StringValues.ContainsKey(kv.Key)) shape.put(kv.Key, kv.Value); }
        }

        extension(IPortableView view)
        {
            public double width => view.frame.Width;
            public double height => view.frame.Height;
            // Null for any view that is not a PropertyView.
            public IGraphics graphics => (view as PropertyView)?.graphics;
        }

        /// <summary>
        /// Weak keys let a graphics object's state go once that object is collected. A new entry
        /// starts with a size-11 font, default alignment and a black pen of width 1.
        /// </summary>
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<IGraphics, text_state> texts = new();
        class text_state { public Font font = new Font("", 11); public HorizontalAlignment alignment; public Pen pen = new Pen { Color = colors.Black, Width = 1 }; }
        static text_state state(IGraphics g) => texts.GetOrCreateValue(g);

        public static void setFont(this IGraphics g, Font font) => state(g).font = font;
        public static void setHorizontalTextAlignment(this IGraphics g, HorizontalAlignment a) => state(g).alignment = a;
        public static void setStrokeColor(this IGraphics g, color c) => state(g).pen.Color = c;
        public static void setStrokeWidth(this IGraphics g, double w) => state(g).pen.Width = w;
        /// <summary>
        /// Null text draws as empty, and the brush takes the pen's colour, so setStrokeColor also
        /// colours text.
        /// </summary>
        public static void drawText(this IGraphics g, string text, point at) => g.DrawString(text ?? "", state(g).font, new SolidBrush(state(g).pen.Color), at.x, at.y, state(g).alignment, VerticalAlignment.Below);
        /// <summary>Fills (and with stroke, outlines) the rounded rectangle from topLeft to bottomRight.</summary>
        public static void fillRoundRect(this IGraphics g, point topLeft, point bottomRight, double radius, bool stroke)
        {
            g.fillRoundRect(topLeft.x, topLeft.y, bottomRight.x - topLeft.x, bottomRight.y - topLeft.y, 0);
            // Width and height come from the corner difference: (10,20) to (110,70) gives 100 by
            // 50.
            if (stroke) g.DrawRoundedRectangle(state(g).pen, topLeft.x, topLeft.y, bottomRight.x - topLeft.x, bottomRight.y - topLeft.y, radius);
        }
    }
}
