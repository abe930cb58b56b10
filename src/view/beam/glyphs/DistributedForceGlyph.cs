using ixsavo.view.beam.icons;

namespace ixsavo.view.beam.glyphs
{
    internal class DistributedForceGlyph : LoadGlyph
    {
        protected override IconRenderer icon => new DistributedForceIcon();

        // The load's ends, and its value between min and max.
        public PointInRange start
        {
            get => location;
            set => location = value;
        }
        public PointInRange end;
        public double min, max, value_0;
    }
}
