/*
 * A ForceIcon glyph whose sign comes from forceInNewtons: zero or more gives 1, negative gives -1.
 */
using ixsavo.view.beam.icons;

namespace ixsavo.view.beam.glyphs
{
    internal class ForceGlyph : LoadGlyph
    {
        protected override IconRenderer icon => new ForceIcon();

        public double forceInNewtons;
        protected override double sign => forceInNewtons >= 0 ? 1 : -1;
    }
}
