/*
 * A load glyph whose icon is a new SimpleIcon on each read.
 */
using ixsavo.view.beam.icons;

namespace ixsavo.view.beam.glyphs
{
    internal class SimpleSupportGlyph : LoadGlyph
    {
        protected override IconRenderer icon => new SimpleIcon();
    }
}
