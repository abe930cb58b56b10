using jalrofen.drawing;
using jalrofen.vectors;
using ixsavo.model.design.loads;
using ixsavo.view.beam.icons;

namespace ixsavo.view.beam.glyphs
{
    /// <summary>
    /// A load or support as the palette buttons and the beam draw it: its icon at its place.
    /// </summary>
    internal abstract class LoadGlyph
    {
        public PointInRange location;
        public AbstractLoadOrSupportModel model;

        protected abstract IconRenderer icon { get; }
        protected virtual Vector size => new Vector(16, 20);
        protected virtual double sign => model == null || model.value_after_username >= 0 ? 1 : -1;

        // The centre of the palette button being drawn: where a glyph with no location of its own stands.
        [System.ThreadStatic] internal static point? buttonCentre;

        // Draws the icon centred on the glyph's location (the button's centre, else the origin, when it has none).
        public void DrawLoadIcon(IGraphics g, beam_view_shared_data sharedData)
        {
            var at = location?.location ?? buttonCentre ?? new point(0, 0);
            var size = this.size;
            g.StoreTransform();
            g.TranslateTransform(at.X - size.x / 2, at.Y - size.y / 2);
            if (sharedData != null && sharedData.mirrorHorizontalCoordinates)
            {
                g.TranslateTransform(size.x, 0);
                g.ScaleTransform(-1, 1);
            }
            icon.draw(g, new Vector(0, 0), size, sign, null, 1, new Pen(colors.Black, 1), size.y, 2);
            g.ResetTransform();
        }

        // The line a distance marker measures to the glyph: from the beam's left end to it.
        public Path pathForDistanceMarker()
        {
            var at = location == null ? new point(0, 0) : location.location;
            return new Path(new point(location == null ? 0 : location.bounds.X, at.Y), at);
        }
    }
}
