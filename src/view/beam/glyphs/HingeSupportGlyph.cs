/*
 * A load glyph whose icon is a new HingeIcon on each read.
 */
using ixsavo.view.beam.icons;

namespace ixsavo.view.beam.glyphs
{
    internal class HingeSupportGlyph : LoadGlyph
    {
        protected override IconRenderer icon => new HingeIcon();
    }
}
