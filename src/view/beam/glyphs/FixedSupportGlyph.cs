/*
 * A load glyph whose icon is a new FixedIcon on each read.
 */
using ixsavo.view.beam.icons;

namespace ixsavo.view.beam.glyphs
{
    internal class FixedSupportGlyph : LoadGlyph
    {
        protected override IconRenderer icon => new FixedIcon();
    }
}
