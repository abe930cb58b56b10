/*
 * Draws the moment button: its frame, a base line, and a moment glyph made from a fresh moment.
 */
using ixsavo.controllers;
using ixsavo.model.design.loads;
using jalrofen.drawing;
using ixsavo.view.beam.glyphs;
using ixsavo.view.beam.loads;

namespace ixsavo.view.beam.buttons
{
    class MomentButton : LoadButton
    {
        public override void Draw(IGraphics g)
        {
            base.Draw(g);
            g.setPen(this.pen);
            g.setBrush(false);
            g.DrawPath(new Path(this.frame.Midpoint().Midpoint(this.frame.point_bottom_left()), this.frame.Midpoint().Midpoint(this.frame.point_bottom_right())));
            MomentLoadGlyph glyph = new MomentLoadGlyph();
            // The moment is at position 0 with value 0.
            glyph.moment = new MomentLoad() {
                    beam_length_percent = 0.0,
                    value_after_username = 0.0
               };
            // The icon is drawn without the glyph's animation period.
            glyph.avoidAnimationPeriod = true;
            glyph.DrawLoadIcon(g, sharedData);
        }
    }
}
