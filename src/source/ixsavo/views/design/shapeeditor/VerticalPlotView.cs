using System.Linq;
using System.Runtime.CompilerServices;
using Foundation;
using jalrofen.diagram;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view;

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

            if (datas.Count <= 0)
            {
                return;
            }

            var ls = (frame.w, frame.h);
            
            var zeroReal = originInVector;
            var zeroX = (zeroReal.x + 1f) / 2f * ls.Item1;
            var zeroY = (zeroReal.y + 1f) / -2f * ls.Item2 + ls.Item2;

            var path = dataPaths.First().Value;
            var shift = new Vector(zeroX-2, zeroY);
            path = path.translate(shift);
            path = path.scale(1, -(ls.Item2) / 2.0, vertex.zero);
            path = path.translate(new Vector(0, ls.Item2 / 2.0));

            var dataFrame = new rectangle(0, 0, frame.w, frame.h);
            g.BeginClip(dataFrame);

            g.beginMask(_ => path.Render());
            g.fillRect(dataFrame, theme.plotViewShapeColor);
            g.endMask();

            var reals = path.convert_to_realspace(ls).getOrDefault(null);
            if (reals != null)
            {
                g.beginMask(_ => path.Render());
                dataFrame = new rectangle(0, 0, path.bounding_box.w, frame.h);
                g.fillRect(dataFrame, theme.shearStressPlotShapeViolationColor);
                g.endMask();
            }

            g.EndClip();
        }
    }
}
