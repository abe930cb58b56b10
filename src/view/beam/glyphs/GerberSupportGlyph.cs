using ixsavo.view.beam.icons;

namespace ixsavo.view.beam.glyphs
{
    internal class GerberSupportGlyph : LoadGlyph
    {
        protected override IconRenderer icon => new GerberIcon();

        // The Gerber joint's mark: a triangle of the given height standing on the point, mirrored when asked.
        public static Path path_for(jalrofen.drawing.point at, double height, bool pointingRight)
        {
            var side = pointingRight ? height / 2 : -height / 2;
            return new Path { points = new[] { new jalrofen.vectors.Vector(at.X, at.Y), new jalrofen.vectors.Vector(at.X + side, at.Y + height / 2), new jalrofen.vectors.Vector(at.X, at.Y + height / 2) }, closed = true };
        }
    }
}
