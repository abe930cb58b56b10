/*
 * Draws the simple-support button: its frame, a base line, and a simple-support glyph placed a
 * little below the frame's centre.
 */
using jalrofen.drawing;
using ixsavo.controllers;
using ixsavo.model;
using ixsavo.model.design.loads;
using ixsavo.view.beam.glyphs;
using ixsavo.view.beam.loads;

namespace ixsavo.view.beam.buttons
{
     class SimpleButton : LoadButton
    {
        public override void Draw(IGraphics g)
        {
            base.Draw(g);
            g.setPen(this.pen);
            g.DrawPath(new Path(this.frame.Midpoint().Midpoint(this.frame.point_bottom_left()), this.frame.Midpoint().Midpoint(this.frame.point_bottom_right())));

            SimpleSupportGlyph glyph = new SimpleSupportGlyph();
            // y + h − 0.45h puts the glyph at 55 percent of the height. For y 100 and h 80 that is
            // 144.
            double yValue = this.frame.y + this.frame.height - (this.frame.height * 0.45);
            glyph.location = new PointInRange();
            // The glyph is centred across the width at that height. Its bounds run along the
            // bottom edge, the full width and with zero height.
            glyph.location.location = new point(this.frame.x, yValue).Midpoint(new point(this.frame.get_x2(), yValue));
            glyph.location.SetBounds(this.frame.x, this.frame.get_y2(), this.frame.width, 0);
            glyph.DrawLoadIcon(g, sharedData);
        
        }
    }
}
