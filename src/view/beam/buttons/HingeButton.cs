/*
 * Draws the hinge button: its frame, a base line, and a hinge glyph made from a fresh model at
 * distance 0 with value 0.
 */
using jalrofen.drawing;
using ixsavo.controllers;
using ixsavo.model;
using ixsavo.model.design.loads;
using ixsavo.view.beam.glyphs;
using ixsavo.view.beam.loads;

namespace ixsavo.view.beam.buttons
{
    class HingeButton : LoadButton
    {
        public override void Draw(IGraphics g)
        {
            base.Draw(g);
            g.setPen(this.pen);
            g.DrawPath(new Path(this.frame.Midpoint().Midpoint(this.frame.point_bottom_left()), this.frame.Midpoint().Midpoint(this.frame.point_bottom_right())));
            HingeSupportGlyph glyph = new HingeSupportGlyph();
            // The model counts as submitted, so the icon is drawn as a set value.
            glyph.model = new HingeSupport() {
                distance_as_ft = 0,
                didNotSubmitValue = false,
                value_after_username = 0
            };
            glyph.DrawLoadIcon(g, sharedData);
        
        }
    }
}
