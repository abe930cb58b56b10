using Foundation;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.vectors;
using beamer.common.physics;
using beamer.common;
using beamer.common.render;
using beamer.crosssection.rendering.debug;
using beamer.common.format;
using jalrofen.view.Constraints;

namespace ixsavo.view.design.diagrams
{
    partial class PlotListView
    {
        #region Functions

        double TopDiagramSpacing { get; set; }

        public static double diagramLabelHeight { get; }

        double _diagramSpacing;
        public double DiagramSpacing
        {
            set
            {
                _diagramSpacing = value;
                TopDiagramSpacing = (value / 2) + diagramLabelHeight;
            }
        }

        public double DiagramHeight { set; private get; }

        public rectangle frame = new rectangle();

        public int rowsToLayout { get; }

        public double Width = 0.0f;

        public double Top = 0.0f;

        public double Left = 0.0f;

        public double requiredHeight
        {
            get
            {
                return (float)(rowsToLayout * (TopDiagramSpacing + DiagramHeight));
            }
        }

        public double Bottom { get { return Top + requiredHeight; } }

        double _rangeLeft;
        double _rangeRight;

        public double rangeLeft { set { this._rangeLeft = value; calculateMetrics(); } }
        public double rangeRight { set { this._rangeRight = value; calculateMetrics(); } }

        double _xScale;

        /// <summary>Points per unit of x over the range shown (the plots' horizontal scale).</summary>
        public double xScale { get { return _xScale; } }

        void calculateMetrics()
        {
            var span = _rangeRight - _rangeLeft;
            _xScale = span > 0 ? Width / span : 0;
        }

        Pen selectedVerticalLinesPen = new Pen();
        Pen otherVerticalLinesPen = new Pen();

        public Pen rulerPen { set { foreach (var p in new Pen[] { otherVerticalLinesPen, selectedVerticalLinesPen }) { p.StartCap = p.EndCap = LineCap.Round; p.Color = value.Color; p.Width = value.Width; } } }

        #endregion

        #region Style, Layout

        public void layout(double top, rectangle plotsViewRenderFrame)
        {

            frame = plotsViewRenderFrame;
            Top = top;
            Width = plotsViewRenderFrame.width;
            Left = plotsViewRenderFrame.x;
        }

        #endregion

        #region Size, Layout

        public void fitToHeight(double height)
        {
        }

        partial void cardFrame(ref rectangle r) => r = frame;
        #endregion

        #region Drawing

        /// <summary>The ruler's line down the plots (drawn as selected while the ruler is picked up).</summary>
        public void draw(IG graphicsFactory, IGraphics g, DiagramsView view)
        {
            var x = view.rulerView.rulerScreenLocation;
            if (x < Left || x > Left + Width) return;
            var selected = view.rulerView.leftPositionLabelController?.parentController?.rulerController?.selected == true;
            g.DrawLine(selected ? selectedVerticalLinesPen : otherVerticalLinesPen, x, frame.y, x, frame.y + frame.height);
        }

        #endregion

        public struct layout_options
        {
            public double Left;
            public double Top;
            public double Width;
            public double DiagramHeight;
            public double TopDiagramSpacing;
            public double DiagramSpacing;
        }
    }
}
