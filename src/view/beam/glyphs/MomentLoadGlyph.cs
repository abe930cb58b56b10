using ixsavo.view.beam.icons;

namespace ixsavo.view.beam.glyphs
{
    internal class MomentLoadGlyph : LoadGlyph
    {
        protected override IconRenderer icon => new MomentIcon();

        public ixsavo.model.design.loads.MomentLoad moment { set => model = value; }
        // The glyph is drawn still, not animated.
        public bool avoidAnimationPeriod;
    }
}
