/*
 * Draws the force button: its frame, a base line, and a force glyph of fixed size at the frame's
 * centre.
 */
using ixsavo.controllers;
using ixsavo.view.beam.glyphs;
using ixsavo.model.design.loads;
using jalrofen.drawing;
using ixsavo.model;
using jalrofen.numerics;
using ixsavo.view.beam.loads;

namespace ixsavo.view.beam.buttons
{
    class ForceButton : LoadButton
    {
        public override void Draw(IGraphics g)
        {
            base.Draw(g);
            g.setBrush(false);
            g.setPen(this.pen);
            g.DrawPath(new Path(this.frame.Midpoint().Midpoint(this.frame.point_bottom_left()), this.frame.Midpoint().Midpoint(this.frame.point_bottom_right())));
            ForceGlyph glyph = new ForceGlyph();
            // The icon always shows 500 N, whatever the loads on the beam.
            glyph.forceInNewtons = 500.0;
            glyph.location = new PointInRange();
            // The glyph sits at the midpoint of the frame's corners. Its bounds run along the
            // bottom edge, the full width and with zero height.
            glyph.location.location = new point(this.frame.x, this.frame.y).Midpoint(new point(this.frame.get_x2(), this.frame.get_y2()));
            glyph.location.SetBounds(this.frame.x, this.frame.get_y2(), this.frame.width, 0);
            glyph.DrawLoadIcon(g, sharedData);
        }
    }
}
