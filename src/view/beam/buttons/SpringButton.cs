/*
 * Draws the spring button: its frame, a base line, and a spring glyph made from a fresh spring
 * support at distance 0 with value 0 that counts as submitted.
 */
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
    class SpringButton : LoadButton
    {
        public override void Draw(IGraphics g)
        {
            base.Draw(g);
            g.setPen(this.pen);
            g.DrawPath(new Path(this.frame.Midpoint().Midpoint(this.frame.point_bottom_left()), this.frame.Midpoint().Midpoint(this.frame.point_bottom_right())));
            SpringSupportGlyph glyph = new SpringSupportGlyph();
            glyph.model = new SpringSupport() {
               distance_as_ft = 0,
               didNotSubmitValue = false,
               value_after_username = 0
            };
            glyph.DrawLoadIcon(g, sharedData);
        
        }
    }
}
