/*
 * Holds the plot list's layout metrics and the card a diagram draws. It draws the ruler's vertical
 * line across the plots frame when the ruler's x falls within it, using the selected pen while the
 * ruler controller is selected. update turns a limit ratio and values read at the ruler into card
 * texts and chooses plot or result mode. paint draws the background and up to four lines of text.
 * Setting the range recomputes the x scale from the current Width, so layout should come first.
 */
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
using System;
using jalrofen.view;

namespace ixsavo.view.design.diagrams
{
    partial class PlotListView
    {
        #region Functions

        public PlotListView()
        {
            // The pens exist from the start so rulerPen can copy colour and width into both.
            selectedVerticalLinesPen = new Pen();
            otherVerticalLinesPen = new Pen();
        }

        double TopDiagramSpacing { get; set; }

        public static double diagramLabelHeight { get; }

        double _diagramSpacing;
        public double DiagramSpacing
        {
            set
            {
                _diagramSpacing = value;
                // Example: spacing 20 with label height 14 gives a top spacing of 24.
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
                // Example: 3 rows at 24 spacing plus 100 height need 372. The cast to float drops
                // precision beyond single precision.
                return (float)(rowsToLayout * (TopDiagramSpacing + DiagramHeight));
            }
        }

        public double Bottom { get { return Top + requiredHeight; } }

        double _rangeLeft;
        double _rangeRight;

        /// <summary>
        /// Each end recomputes the scale with the current Width.
        /// </summary>
        public double rangeLeft { set { this._rangeLeft = value; calculateMetrics(); } }
        public double rangeRight { set { this._rangeRight = value; calculateMetrics(); } }

        double _xScale;

        void calculateMetrics()
        {
            var span = _rangeRight - _rangeLeft;
            // Pixels per beam unit: a range of 0 to 6000 over a width of 600 gives 0.1. A range
            // that is empty or reversed gives 0.
            _xScale = span > 0 ? Width / span : 0;
        }

        Pen selectedVerticalLinesPen;
        Pen otherVerticalLinesPen;

        /// <summary>
        /// Copies only colour and width, with round caps, into both ruler pens; the given pen
        /// itself is not kept.
        /// </summary>
        public Pen rulerPen { set { foreach (var p in new Pen[] { otherVerticalLinesPen, selectedVerticalLinesPen }) { p.StartCap = p.EndCap = LineCap.Round; p.Color = value.Color; p.Width = value.Width; } } }

        #endregion

        #region Style, Layout

        public void layout(double top, rectangle plotsViewRenderFrame)
        {

            // The top is passed separately from the frame; DiagramsView passes the frame's own y.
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

        /// <summary>
        /// The card frame follows the list's layout frame.
        /// </summary>
        partial void cardFrame(ref rectangle r) => r = frame;
        #endregion

        #region Drawing

        /// <summary>The ruler's line down the plots (drawn as selected while the ruler is picked up).</summary>
        public void draw(IG graphicsFactory, IGraphics g, DiagramsView view)
        {
            // The ruler's x comes from the ruler view, so the line follows it without any state
            // held here.
            var x = view.rulerView.rulerScreenLocation;
            // Edges count as inside; a ruler off the plots draws nothing.
            if (x < Left || x > Left + Width) return;
            // A null anywhere in the chain draws the line as not selected.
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

        // The card a diagram (DiagramView) draws: caption, subcaption, title and the values read at the ruler, with the check's ratio.
        /// <summary>A line of text on the card, in its colour.</summary>
        public sealed class card_text
        {
            public string text = "";
            public color textColor = colors.Black;
        }

        /// <summary>
        /// The caption, subcaption, title and reading are drawn as the card's four text lines.
        /// </summary>
        public readonly card_text caption = new card_text(), subcaption = new card_text(), title = new card_text(), xyDataView = new card_text();

        public color backgroundColor = colors.White;

        /// <summary>Tapped while the card shows the ruler's reading: the diagram opens its page.</summary>
        public event Action<IPortableView> cancelTap;

        public void tapCancel(IPortableView sender) => cancelTap?.Invoke(sender);

        public PlotRenderView.Mode visibleRender = PlotRenderView.Mode.plot;

        /// <summary>Where the card's contents are drawn (set by the layout).</summary>
        public rectangle resultsFrame;

        double? _ratio;

        /// <summary>Takes the limit check's ratio and the values read at the ruler (null values are not shown).</summary>
        public void update(double? limitCheck, string label, ixsavo.view.design.editor.PlotShearResults results)
        {
            // The ratio is kept for the title when no label is given.
            _ratio = limitCheck;
            var parts = new System.Collections.Generic.List<string>();
            // A new context is made on each update, so each update formats with the current
            // preferred units, notation and moment sign.
            var user = new jalrofen.app.user_context();
            string shown(double value, jalrofen.numerics.MeasurementType type) => user.preferredUnits.format(value, type, user.numberDisplayNotation, user.flipMomentSign);
            if (results.shear is double v) parts.Add("V = " + shown(v, jalrofen.numerics.MeasurementType.Force));
            if (results.moment is double m) parts.Add("M = " + shown(m, jalrofen.numerics.MeasurementType.Moment));
            // Slope goes through the notation only, with no unit.
            if (results.slope is double s) parts.Add("θ = " + user.numberDisplayNotation.format(s));
            if (results.deflection is double d) parts.Add("υ = " + shown(d, jalrofen.numerics.MeasurementType.Length));
            if (results.topBendingStress is double t) parts.Add("σ top = " + shown(t, jalrofen.numerics.MeasurementType.Pressure));
            if (results.bottomBendingStress is double b) parts.Add("σ bottom = " + shown(b, jalrofen.numerics.MeasurementType.Pressure));
            // Parts are joined by three spaces, for example "V = …   M = …".
            xyDataView.text = parts.Count == 0 ? "" : string.Join("   ", parts);
            // A label wins. Otherwise the ratio is shown with two decimals (0.8567 shows as ratio
            // 0.86), or nothing when there is no ratio.
            title.text = label ?? (_ratio is double r ? "ratio " + r.ToString("0.00") : "");
            // Any value read switches the card to result mode; none returns it to the plot.
            visibleRender = parts.Count == 0 ? PlotRenderView.Mode.plot : PlotRenderView.Mode.result;
        }

        const double cardPadding = 8, cardLineHeight = 16;

        /// <summary>The card's frame (kept with the list's layout).</summary>
        partial void cardFrame(ref rectangle r);

        /// <summary>
        /// Starts from resultsFrame; the layout's cardFrame then replaces it with the list frame.
        /// </summary>
        rectangle currentCardFrame() { var r = resultsFrame; cardFrame(ref r); return r; }

        /// <summary>The plot fills the card.</summary>
        public void layoutForPlot() { var f = currentCardFrame(); resultsFrame = new rectangle(0, 0, f.width, f.height); }

        /// <summary>The reading fills the card below its captions (they stay at the top).</summary>
        public void layoutForResult() { var f = currentCardFrame(); resultsFrame = new rectangle(0, 0, f.width, f.height); }

        /// <summary>Draws the card in the results frame: background, captions, and (showing a result) the reading.</summary>
        public void paint(IGraphics g)
        {
            // Lines sit at y 8, 24, 40 and 56, padding plus one line height each.
            var font = new Font("", 12);
            g.FillRectangle(new SolidBrush(backgroundColor), 0, 0, resultsFrame.width, resultsFrame.height);
            g.DrawString(caption.text ?? "", font, new SolidBrush(caption.textColor), cardPadding, cardPadding);
            g.DrawString((subcaption.text ?? "").Replace('\n', ' '), font, new SolidBrush(subcaption.textColor), cardPadding, cardPadding + cardLineHeight); // on its one line
            g.DrawString(title.text ?? "", font, new SolidBrush(title.textColor), cardPadding, cardPadding + 2 * cardLineHeight);
            // The reading is drawn only in result mode.
            if (visibleRender == PlotRenderView.Mode.result)
                g.DrawString(xyDataView.text ?? "", font, new SolidBrush(xyDataView.textColor), cardPadding, cardPadding + 3 * cardLineHeight);
        }
    }
}
