/*
 * Fits a cross-section's outline paths into the drawing bounds and draws them around the section's
 * centre of mass. The constructor reads the paths once and measures their bounding box and
 * centroid. k scales the box to the tighter side of the bounds times margin %. DrawCrossSection
 * shifts each point by the centroid, scales it by k, and strokes or fills each closed path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using beamer.model.crosssection;
using jalrofen.drawing;

namespace ixsavo.view.crosssections.library
{
    /// <summary>A section's outline as the tab draws it: fitted in the parameters' bounds, its centroid at the origin.</summary>
    class tab_cross_section
    {
        readonly point[][] paths;
        readonly section_draw_parameters parameters;
        readonly double cx, cy, midX, midY, width, height;

        public tab_cross_section(CrossSectionShapeModel model, section_draw_parameters parameters)
        {
            paths = model.getPaths();
            this.parameters = parameters;
            // Min and Max throw when the model has no points.
            var all = paths.SelectMany(p => p).ToArray();
            midX = (all.Min(p => p.x) + all.Max(p => p.x)) / 2;
            midY = (all.Min(p => p.y) + all.Max(p => p.y)) / 2;
            width = all.Max(p => p.x) - all.Min(p => p.x);
            height = all.Max(p => p.y) - all.Min(p => p.y);
            var cg = model.calculateProperties().area_props.centerOfMassInAbsoluteCoordinates;
            cx = cg.x;
            cy = cg.y;
        }

        /// <summary>
        /// Example: margin 100, bounds 200 by 100, outline 4 by 1 gives min(50, 100) = 50, so k is
        /// 50; the 1e-9 floor keeps a flat outline from dividing by zero.
        /// </summary>
        double k => parameters.margin / 100 * Math.Min(parameters.maxWidth / Math.Max(width, 1e-9), parameters.maxHeight / Math.Max(height, 1e-9));

        /// <summary>How far the centroid stands from the middle of the outline, on the canvas (y down).</summary>
        public (double x_offset_of_cg, double y_offset_of_cg) textPlacementReservoir =>
            (k * (cx - midX) * CsPathConstants.drawScaleToCanvas, -k * (cy - midY) * CsPathConstants.drawScaleToCanvas);

        public void DrawCrossSection(section_draw_parameters parameters, IGraphics g)
        {
            var pen = new Pen(g.line_color, g.line_width) { LineJoin = g.line_join == line_join_style.round ? LineJoin.Round : LineJoin.Miter };
            foreach (var path in paths)
            {
                var outline = new GraphicsPath();
                outline.AddLines(path.Select(p => new point(k * (p.x - cx), k * (p.y - cy))).ToArray());
                outline.CloseFigure();
                if (parameters.fillPolyLinePath) g.FillDrawPath(new SolidBrush(g.fill_color), pen, outline);
                else g.DrawPath(pen, outline);
            }
        }
    }
}
