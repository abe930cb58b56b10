/*
 * Draws the distributed-force button: its rounded frame, a slanted line, and a distributed-force
 * glyph between the same two points. The glyph is given fixed values rather than any model's.
 */
using ixsavo.controllers;
using jalrofen.drawing;
using ixsavo.model;
using ixsavo.view.beam.glyphs;
using ixsavo.model.design.loads;
using ixsavo.model.design.loads.support;
using ixsavo.view.beam.controller;
using ixsavo.view.beam.loads;
using jalrofen.numerics;

namespace ixsavo.view.beam.buttons
{
    class DistributedForceButton : LoadButton
    {
        public override void Draw(IGraphics g)
        {
            base.Draw(g);
            PointInRange point1 = new PointInRange();
            PointInRange point2 = new PointInRange();
            // The start point is left of the centre by size (a quarter of the width) and above it
            // by half that. For an 80-wide frame, the points sit 20 across and 10 down or up from
            // the centre. Both points are bounded by the frame.
            point1.location = new point(this.frame.Midpoint().x - size, this.frame.Midpoint().y - size / 2);
            point1.SetBounds(this.frame.x, this.frame.y, this.frame.width, this.frame.height);
            point2.location = new point(this.frame.Midpoint().x + size, this.frame.Midpoint().y + size / 2);
            point2.SetBounds(this.frame.x, this.frame.y, this.frame.width, this.frame.height);
            g.setPen(this.pen);
            g.DrawPath(new Path(point1.location, point2.location));
            DistributedForceGlyph glyph = new DistributedForceGlyph();
            glyph.start = point1;
            glyph.end = point2;
            // The icon's range is 0 to 0.6 with the value at 0.4, whatever the beam holds.
            glyph.min = 0;
            glyph.max = 0.6;
            glyph.value_0 = 0.4;
            glyph.DrawLoadIcon(g, sharedData);
        
        }
    }
}
