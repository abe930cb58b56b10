/*
 * A load glyph whose icon is a new SpringIcon on each read.
 */
using ixsavo.view.beam.icons;

namespace ixsavo.view.beam.glyphs
{
    internal class SpringSupportGlyph : LoadGlyph
    {
        protected override IconRenderer icon => new SpringIcon();
    }
}
