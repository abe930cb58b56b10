using System.Linq;
using System.Runtime.CompilerServices;
using Foundation;
using jalrofen.diagram;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view;
using System;
using System.Collections.Generic;
using jalrofen.numerics;

namespace ixsavo.view.design.shapeeditor
{
    internal partial class VerticalPlotView : APortableView
    {
        bool _isReadOnly;

        public bool isReadOnly { set { _isReadOnly = value; } }

        public VerticalPlotView()
        {

        }

        public override void paint(IGraphics g)
        {
            PaintBackground(g);
            _paint(g, bounds);
        }

        internal void _paint(IGraphics g, rectangle _frame)
        {
            boundsChanged();

            // With no curves, only the background is drawn.
            if (datas.Count <= 0)
            {
                return;
            }

            var ls = (frame.w, frame.h);
            
            var zeroReal = originInVector;
            // From [-1, 1] to pixels. With a width of 200, x = 0 maps to 100 and -1 to 0; y = 1
            // maps to the top.
            var zeroX = (zeroReal.x + 1f) / 2f * ls.Item1;
            var zeroY = (zeroReal.y + 1f) / -2f * ls.Item2 + ls.Item2;

            foreach (var entry in dataPaths)
            {
                var path = entry.Value;
                // Shifted to the zero line, 2 px to its left.
                var shift = new Vector(zeroX-2, zeroY);
                path = path.translate(shift);
                // Flips y and spreads it over the height: with a height of 100, y = 1 lands at 0
                // and -1 at 100.
                path = path.scale(1, -(ls.Item2) / 2.0, vertex.zero);
                path = path.translate(new Vector(0, ls.Item2 / 2.0));

                var dataFrame = new rectangle(0, 0, frame.w, frame.h);
                g.beginClip(dataFrame.Render());

                g.beginMask(_ => path.Render());
                g.fillRect(dataFrame.Render(), theme.plotViewShapeColor);
                g.endMask();

                var reals = path.convert_to_realspace(ls).getOrDefault(null);
                if (reals != null)
                {
                    g.beginMask(_ => path.Render());
                    dataFrame = new rectangle(0, 0, path.bounding_box.w, frame.h);
                    g.fillRect(dataFrame.Render(), theme.shearStressPlotShapeViolationColor);
                    g.endMask();
                }

                g.endClip();
            }
        }

        protected jalrofen.core.config.theme theme => ThemeController.instance.currentTheme;

        /// <summary>The view's own area, from its origin.</summary>
        new rectangle bounds => new rectangle(0, 0, frame.width, frame.height);

        protected Vector origin => bounds.origin;

        /// <summary>The curves the plot draws (CustomPlotView builds them from the section's stress profiles).</summary>
        protected readonly List<plot_data> datas = new List<plot_data>();

        /// <summary>Each curve as a closed area: x in points from the zero line, y from 1 (the section's top) to -1 (its bottom).</summary>
        Dictionary<plot_data, path> dataPaths = new Dictionary<plot_data, path>();

        /// <summary>Where the zero line and the section's top stand, in the view's [-1, 1] coordinates: the middle for curves of both signs, else the left edge.</summary>
        Vector originInVector = new Vector(-1, 1);

        protected void PaintBackground(IGraphics g) => g.fillRect(bounds, backgroundColor);

        /// <summary>Lays the curves out for the view's present size.</summary>
        protected void boundsChanged()
        {
            // One signed curve makes every curve use half the width, with zero in the middle.
            var signed = datas.Any(d => d.signed);
            var width = signed ? frame.width / 2 : frame.width;
            originInVector = new Vector(signed ? 0 : -1, 1);
            // Closes each curve through x = 0 at its first and last y. A curve with no points
            // throws at points[0].
            dataPaths = datas.ToDictionary(d => d, d => new path(
                new[] { new point(0, d.points[0].y) }.Concat(d.points.Select(p => new point(p.x * width, p.y))).Append(new point(0, d.points[d.points.Length - 1].y)).ToArray()));
        }
    }
}
