/*
 * Draws the Gerber button: its frame, a base line, and the Gerber support path starting from that
 * line's left end.
 */
using jalrofen.drawing;
using ixsavo.controllers;
using ixsavo.model;
using ixsavo.model.design.loads;
using ixsavo.view.beam.glyphs;
using ixsavo.view.beam.loads;

namespace ixsavo.view.beam.buttons
{
    class GerberButton : LoadButton
    {
        public override void Draw(IGraphics g)
        {
            base.Draw(g);
            g.setPen(this.pen);
            g.setBrush(false);
            g.DrawPath(new Path(this.frame.Midpoint().Midpoint(this.frame.point_bottom_left()), this.frame.Midpoint().Midpoint(this.frame.point_bottom_right())));
            // The path is as tall as the frame and is given the opposite of the shared mirror
            // flag.
            g.DrawPath(GerberSupportGlyph.path_for(this.frame.Midpoint().Midpoint(this.frame.point_bottom_left()), this.frame.height, !sharedData.mirrorHorizontalCoordinates));
        }
    }
}
