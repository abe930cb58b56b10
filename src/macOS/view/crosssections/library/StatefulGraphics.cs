/*
 * Gives every IGraphics a current drawing state (line width, join, cap, colours, font) through C#
 * extension members, kept in a per-surface table with weak keys. save_state makes a copy current,
 * linked to the old state, and stores the transform; restore_state goes back to the linked state.
 * ellipse and text_line draw with these values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using beamer.model.crosssection;

namespace jalrofen.drawing
{
    /// <summary>IGraphics drawn by a current state (line width, colours, font) kept per surface and saved with its transform.</summary>
    static class StatefulGraphics
    {
        class state
        {
            public double line_width = 1;
            public line_join_style line_join;
            public line_cap_style line_cap;
            public color line_color = colors.Black, fill_color = colors.Black;
            public Font font = new Font("", 13);
            public state saved;
        }

        static readonly ConditionalWeakTable<IGraphics, state> states = new ConditionalWeakTable<IGraphics, state>();

        extension(IGraphics g)
        {
            // The first use of a surface gives it the defaults: line width 1, black line and fill,
            // font size 13.
            state s => states.GetValue(g, _ => new state());

            public double line_width { get => g.s.line_width; set => g.s.line_width = value; }
            public line_join_style line_join { get => g.s.line_join; set => g.s.line_join = value; }
            public line_cap_style line_cap { get => g.s.line_cap; set => g.s.line_cap = value; }
            public color line_color { get => g.s.line_color; set => g.s.line_color = value; }
            public color fill_color { get => g.s.fill_color; set => g.s.fill_color = value; }
            public Font font { get => g.s.font; set => g.s.font = value; }

            public void save_state()
            {
                var s = g.s;
                // Later changes go to the copy, so the saved state stays as it was for
                // restore_state.
                states.AddOrUpdate(g, new state { line_width = s.line_width, line_join = s.line_join, line_cap = s.line_cap, line_color = s.line_color, fill_color = s.fill_color, font = s.font, saved = s });
                g.StoreTransform();
            }

            public void restore_state()
            {
                // With nothing saved, the state stays; the transform is reset either way.
                if (g.s.saved != null) states.AddOrUpdate(g, g.s.saved);
                g.ResetTransform();
            }

            public void new_path() => g.beginPath();

            public void ellipse(double x, double y, double width, double height, double lineWidth, color lineColor, color fillColor)
            {
                // Filling first lets the outline be drawn over the fill's edge.
                g.FillEllipse(new SolidBrush(fillColor), x, y, width, height);
                g.DrawEllipse(new Pen(lineColor, lineWidth), x, y, width, height);
            }

            /// <summary>A line of text in the font and fill colour, from (x, y), turned by the angle (radians).</summary>
            public void text_line(string text, double x, double y, double angle)
            {
                g.StoreTransform();
                // Moving the origin to (x, y) and turning it lets the text be drawn at 0,0 along
                // the angle.
                g.TranslateTransform(x, y);
                g.RotateTransform(angle);
                g.DrawString(text, g.font, new SolidBrush(g.fill_color), 0, 0);
                g.ResetTransform();
            }
        }
    }
}
