/*
 * Draws a cross-section as a small tab icon and, when the section carries results, a round badge
 * holding OverlayText. paint fits the shared draw parameters to the bounds. It then moves the
 * origin to the centre plus the section's centroid offsets, flips y and lets the section draw
 * itself. The badge is drawn in that same transformed state, before the state is restored. The
 * section object is built anew from the model on each access of crossSection.
 */
using beamer;
using beamer.view;
using jalrofen.core.config;
using jalrofen.drawing;
using scia.section.properties;
using scia.view.drawing.plot;
using UIKit;
using ixsavo.view.components;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ixsavo.view.crosssections.library
{
    class CrossSectionTabIcon : ReadOnlyCrossSectionView
    {
        public string OverlayText;
        public bool hide;
        theme _theme;

        public theme theme { set { } }

        public CrossSectionTabIcon()
        {
            // DesignParameters is set by a field initializer, so it already exists when the
            // constructor sets its margin here.
            drawCornerSmoothing = SignalProcessing.Bezier;
            backgroundColor = Colors.transparent;
            DesignParameters.margin = 90;
        }

        public override void paint(IGraphics g)
        {
            if (!alive || crossSection == null) return;

            // Paired with restore_state at the end, so the line settings, translation and scale
            // set below don't carry over to later drawing. The badge's early return still reaches
            // the restore.
            g.save_state();
            g.new_path();
            g.line_width = lineThickness;
            g.line_join = line_join_style.round;
            g.line_cap = line_cap_style.round;

            // Fitted to the current bounds on every paint, so the icon follows frame changes.
            DesignParameters.setMaxBoundsDim(bounds.width, bounds.height,
                CsPathConstants.drawScaleToCanvas, fillPolyLinePath: false);

            g.translate(bounds.width / 2, bounds.height / 2);
            g.translate(crossSection.textPlacementReservoir.x_offset_of_cg,
                crossSection.textPlacementReservoir.y_offset_of_cg);

            // The negative y factor makes y grow upwards while the section draws. The badge
            // coordinates below are in this same scaled, flipped space.
            g.scale(CsPathConstants.drawScaleToCanvas, -CsPathConstants.drawScaleToCanvas);
            crossSection.DrawCrossSection(DesignParameters, g);

            // True only when the section implements ICrossSectionWithResults and its results
            // dictionary holds at least one entry.
            var hasResults = crossSection as ICrossSectionWithResults != null &&
                             (crossSection as ICrossSectionWithResults).result_container
                             .resultsDictionary.Count != 0;
            drawResultCountBadge(g, hasResults);
            g.restore_state();
        }

        private void drawResultCountBadge(IGraphics g, bool hasResults)
        {
            var circleSize = 12;

            if (!hasResults || hide) return;

            // With no theme, the badge falls back to a black outline, a white fill and a black
            // line colour.
            var lineColor = _theme != null ? _theme.GraphAxisColor : Colors.black;
            var color1 = _theme != null ? _theme.GraphButtonVisited : Colors.white;
            var color2 = _theme != null ? _theme.GraphButtonNotVisited : Colors.black;
            var lineWidth = 1;

            g.line_color = color2;

            g.ellipse(10, circleSize + 2, circleSize, circleSize, lineWidth, lineColor, color1);

            g.new_path();

            g.font = jalrofen.core.Face.Helvetica.new_instance(7.00);
            g.fill_color = Colors.black;
            g.text_line(OverlayText, 19.4, circleSize + 3.9, 0);

            g.new_path();
        }

		/// <summary>
		/// Created on the first read of view and reused after that.
		/// </summary>
		jalrofen.view.tab_label _view;
		/// <summary>The tab's look (its shades) as its container sets it.</summary>
		public jalrofen.view.tab_label view => _view ??= new jalrofen.view.tab_label(this);

        SignalProcessing drawCornerSmoothing;
        readonly section_draw_parameters DesignParameters = new section_draw_parameters();
        double lineThickness = 1;

        /// <summary>The frame as a rectangle (the icon is drawn to its width and height).</summary>
        new rectangle bounds { get { var b = base.bounds; return new rectangle(b[0], b[1], b[2], b[3]); } }

        /// <summary>Whether the tab is on screen (has its native view).</summary>
        bool alive => nativeView != null;

        /// <summary>The section the tab shows (its model's outline).</summary>
        tab_cross_section crossSection => model == null ? null : new tab_cross_section(model, DesignParameters);

        /// <summary>The tab's background: set once it has its native view.</summary>
        new color backgroundColor { set => async(() => base.backgroundColor = value); }
    }
}
