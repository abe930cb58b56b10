/*
 * Holds the plot list, the ruler view and the bottom ruler view, and lays them out in one frame.
 * The plots get the frame height less bottomRulerAllowance, the bottom ruler gets the strip below
 * them, and the ruler covers the whole frame. Drawing follows the same stacking, with the ruler
 * last so it sits on top. The ruler is drawn only when both of its position label controllers
 * exist. fitToHeight shrinks the plots when their required height is more than the space given.
 */
using jalrofen.drawing;
using jalrofen.view;
using ixsavo.model.sections;
using ixsavo.model.deflection;
using ixsavo.model.shear;
using jalrofen.numerics;
using jalrofen.app;
using ixsavo.view.design.ruler;
using Foundation;
using ixsavo.view.design.bottomruler;
using ixsavo.view.design.editor.diagrams.rendering;
using ixsavo.view.design.editor.diagrams.components;
using jalrofen.vectors;
using beamer.common;
using beamer.common.render;
using ixsavo.model.calculation;
using ixsavo.model.cases;
using ixsavo.model.gravity;
using ixsavo.model.torsion;
using ixsavo.model.lateral;
using ixsavo.model.acceleration;
using ixsavo.model.forces;
using ixsavo.model.beam;
using ixsavo.view.design.editor.diagrams.rendering.components;
using ixsavo.view.design.diagrams;
using jalrofen.Utility;
using ixsavo.view.beam;
using ixsavo.view.design.causerulelibrary;
using beamer.crosssection.rendering;
using beamer.crosssection.info;
using SD = System.Drawing;
using ixsavo.view.design.editor.diagrams.components.panning;
using System.Collections.Generic;

namespace ixsavo.view.design.diagrams
{
    class DiagramsView
    {
        #region User Interface Elements

        public readonly PlotListView plotsView;
        public readonly RulerView rulerView;
        /// <summary>
        /// Stored only through the controller setter.
        /// </summary>
        DiagramsInteractionController _controller;

        public readonly PlotsBottomRulerView plotsBottomRulerView;
        ixsavo.view.beam.beam_view_stylesheet _stylesheet;

        #endregion

        #region Functions

        public DiagramsView()
        {
            plotsView = new PlotListView();
            rulerView = new RulerView();
            plotsBottomRulerView = new PlotsBottomRulerView();
        }

        public DiagramsInteractionController controller { set { _controller = value; } }

        public double bottomRulerAllowance { get; }

        public double xMin { get; }

        public double xSpan { get; }

        public beam_view_stylesheet stylesheet { set { _stylesheet = value; } }
        #endregion

        #region Size, Layout

        public double requiredHeight { get; }

        /// <summary>The plots over the frame less the bottom ruler's strip, the ruler over all of it.</summary>
        public void _layout(rectangle _frame)
        {
            // Example: a frame 300 tall with an allowance of 40 gives plots 260 tall. An allowance
            // larger than the frame gives plots 0 tall and leaves the whole frame to the bottom
            // ruler.
            var plotsHeight = System.Math.Max(0, _frame.height - bottomRulerAllowance);
            plotsView.layout(_frame.y, new rectangle(_frame.x, _frame.y, _frame.width, plotsHeight));
            // The strip starts where the plots end and takes the rest of the frame height.
            plotsBottomRulerView.frame = new rectangle(_frame.x, _frame.y + plotsHeight, _frame.width, _frame.height - plotsHeight);
            rulerView.layout(_frame);
        }

        #endregion

        #region Draw

        /// <summary>The plots, the bottom ruler, then the ruler and its labels on top.</summary>
        public void draw(IGraphics g)
        {
            // Passes no graphics factory and passes itself, because the plot list reads the
            // ruler's screen x from rulerView.
            plotsView.draw(null, g, this);
            plotsBottomRulerView.draw(g, this);
            if (rulerView.leftPositionLabelController != null && rulerView.rightPositionLabelController != null)
                rulerView.draw(null, g);
        }

        #endregion

        public void fitToHeight(double height)
        {
            // The excess over the given height is taken off the plots' own required height.
            // Example: required 500 and height 420 ask the plots to fit 80 less. Nothing grows
            // when there is room to spare.
            var overspace = requiredHeight - height;
            if (overspace > 0)
                plotsView.fitToHeight(plotsView.requiredHeight - overspace);
        }

		/// <summary>The section's stress plots drawn behind the diagrams, symmetric about their largest value.</summary>
		public readonly plot_layer symmetricMaxValueBg = new plot_layer();
    }
}
