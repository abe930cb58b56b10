/*
 * Draws a shape model's outline paths as closed figures, rotated by degrees, scaled to 90% of the
 * frame and centred in it. It repaints whenever the model changes or a rotation step is taken.
 */
using System;
using System.Linq;
using beamer.model.crosssection;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.crosssections.library
{
    /// <summary>A view drawing a section's outline paths (outer boundary, then holes), fitted and rotated in its frame.</summary>
    class ReadOnlyCrossSectionView : APortableView
    {
        /// <summary>
        /// When false, startRotationAnimation leaves degrees unchanged.
        /// </summary>
        readonly bool rotatable;
        CrossSectionShapeModel _model;
        public int degrees;
        public color outlineColor = colors.Black;

        public ReadOnlyCrossSectionView(bool rotatable = false) => this.rotatable = rotatable;

        /// <summary>
        /// Setting the model invalidates the view so the new shape is painted.
        /// </summary>
        public CrossSectionShapeModel model { get => _model; set { _model = value; invalidate(); } }

        /// <summary>
        /// Steps a quarter turn per call and wraps 270 back to 0.
        /// </summary>
        public void startRotationAnimation() { if (rotatable) { degrees = (degrees + 90) % 360; invalidate(); } }

        /// <summary>A touch on the drawing is its holder's (the summary's diagram): the drawing only draws.</summary>
        protected override void touchesBegan(touch_args args) => superview()?.TouchesBegan(args);

        public override void paint(IGraphics g)
        {
            base.paint(g);
            var paths = _model?.getPaths();
            // Nothing is drawn when there is no model, no paths, or an empty first path.
            if (paths == null || paths.Length == 0 || paths[0].Length == 0) return;
            double rad = degrees * Math.PI / 180, c = Math.Cos(rad), s = Math.Sin(rad);
            // Rotates every point by degrees; at 90 (c=0, s=1) the point (2,1) becomes (1,-2).
            var turned = paths.Select(p => p.Select(q => new point(q.x * c + q.y * s, q.y * c - q.x * s)).ToArray()).ToArray();
            var all = turned.SelectMany(p => p).ToArray();
            double minX = all.Min(p => p.x), maxX = all.Max(p => p.x), minY = all.Min(p => p.y), maxY = all.Max(p => p.y);
            var box = frame;
            // Fits the rotated bounds into 90% of the frame, and the 1e-9 floor keeps a flat shape
            // from dividing by zero. For example, a 200x100 frame and a 10x10 shape give k =
            // 0.9*min(20,10) = 9.
            double k = 0.9 * Math.Min(box.Width / Math.Max(maxX - minX, 1e-9), box.Height / Math.Max(maxY - minY, 1e-9));
            // Puts the shape's centre at the frame's centre, with y flipped so that model y grows
            // upward on screen.
            double ox = box.Width / 2 - k * (minX + maxX) / 2, oy = box.Height / 2 + k * (minY + maxY) / 2;
            var pen = new Pen { Color = outlineColor, Width = 1 };
            foreach (var path in turned)
            {
                var outline = new GraphicsPath();
                outline.AddLines(path.Select(p => new point(ox + k * p.x, oy - k * p.y)).ToArray());
                // Joins each path's last point back to its first.
                outline.CloseFigure();
                g.DrawPath(pen, outline);
            }
        }
    }
}
