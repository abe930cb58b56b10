/*
 * Draws the fixed-support button: its frame, a base line, and a fixed-support glyph made from a
 * fresh model.
 */
using jalrofen.drawing;
using ixsavo.controllers;
using ixsavo.model;
using ixsavo.model.design.loads;
using ixsavo.view.beam.glyphs;
using ixsavo.view.beam.loads;

namespace ixsavo.view.beam.buttons
{
    class FixedButton : LoadButton
    {
        public override void Draw(IGraphics g)
        {
            base.Draw(g);
            g.setPen(this.pen);
            g.setBrush(false);
            // The line runs between the points halfway from the frame's centre to each bottom
            // corner, so it spans the middle half of the width.
            g.DrawPath(new Path(this.frame.Midpoint().Midpoint(this.frame.point_bottom_left()), this.frame.Midpoint().Midpoint(this.frame.point_bottom_right())));
            FixedSupportGlyph glyph = new FixedSupportGlyph();
            // The glyph's model is at distance 0 with value 0 and counts as submitted.
            glyph.model = new FixedSupport() {
                distance_as_ft = 0,
                didNotSubmitValue = false,
                value_after_username = 0
            };
            glyph.DrawLoadIcon(g, sharedData);
        
        }
    }
}
