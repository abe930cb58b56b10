using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using beamer.model.crosssection;
using jalrofen.drawing;

namespace ixsavo.view.crosssections.library
{
    /// <summary>How the corners of a drawn section are smoothed.</summary>
    enum SignalProcessing { None, Bezier }

    static class CsPathConstants
    {
        /// <summary>Canvas units per drawing unit.</summary>
        public const double drawScaleToCanvas = 1;
    }

    /// <summary>A section that carries results of its own (a badge shows them).</summary>
    interface ICrossSectionWithResults
    {
        section_results result_container { get; }
    }

    class section_results
    {
        public readonly Dictionary<string, object> resultsDictionary = new Dictionary<string, object>();
    }

    /// <summary>Where a section is drawn: the bounds it must fit and the share of them (margin, in %) it fills.</summary>
    class section_draw_parameters
    {
        public double margin = 100;
        public double maxWidth, maxHeight;
        public bool fillPolyLinePath;

        public void setMaxBoundsDim(double width, double height, double scale, bool fillPolyLinePath)
        {
            maxWidth = width / scale;
            maxHeight = height / scale;
            this.fillPolyLinePath = fillPolyLinePath;
        }
    }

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
            var all = paths.SelectMany(p => p).ToArray();
            midX = (all.Min(p => p.x) + all.Max(p => p.x)) / 2;
            midY = (all.Min(p => p.y) + all.Max(p => p.y)) / 2;
            width = all.Max(p => p.x) - all.Min(p => p.x);
            height = all.Max(p => p.y) - all.Min(p => p.y);
            var cg = model.calculateProperties().area_props.centerOfMassInAbsoluteCoordinates;
            cx = cg.x;
            cy = cg.y;
        }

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

    partial class CrossSectionTabIcon
    {
        SignalProcessing drawCornerSmoothing;
        readonly section_draw_parameters DesignParameters = new section_draw_parameters();
        double lineThickness = 1;

        /// <summary>Whether the tab is on screen (has its native view).</summary>
        bool alive => nativeView != null;

        /// <summary>The section the tab shows (its model's outline).</summary>
        tab_cross_section crossSection => model == null ? null : new tab_cross_section(model, DesignParameters);

        /// <summary>The tab's background: set once it has its native view.</summary>
        new color backgroundColor { set => async(() => base.backgroundColor = value); }
    }
}

namespace jalrofen.core.config
{
    partial struct theme
    {
        public color GraphAxisColor => textColor;
        public color GraphButtonVisited => bg;
        public color GraphButtonNotVisited => accentColor;
    }
}

namespace jalrofen.core
{
    /// <summary>A typeface; new_instance gives it at a size.</summary>
    class Face
    {
        public static readonly Face Helvetica = new Face("Helvetica");
        readonly string family;
        Face(string family) => this.family = family;
        public Font new_instance(double size) => new Font(family, size);
    }
}

namespace jalrofen.drawing
{
    enum line_join_style { miter, round, bevel }
    enum line_cap_style { butt, round, square }

    /// <summary>IGraphics drawn by a current state (line width, colours, font) kept per surface and saved with its transform.</summary>
    static class StatefulGraphics
    {
        class state
        {
            public double line_width = 1;
            public line_join_style line_join;
            public line_cap_style line_cap;
            public color line_color = colors.Black, fill_color = colors.Black;
            public Font font = new Font("", 13);
            public state saved;
        }

        static readonly ConditionalWeakTable<IGraphics, state> states = new ConditionalWeakTable<IGraphics, state>();

        extension(IGraphics g)
        {
            state s => states.GetValue(g, _ => new state());

            public double line_width { get => g.s.line_width; set => g.s.line_width = value; }
            public line_join_style line_join { get => g.s.line_join; set => g.s.line_join = value; }
            public line_cap_style line_cap { get => g.s.line_cap; set => g.s.line_cap = value; }
            public color line_color { get => g.s.line_color; set => g.s.line_color = value; }
            public color fill_color { get => g.s.fill_color; set => g.s.fill_color = value; }
            public Font font { get => g.s.font; set => g.s.font = value; }

            public void save_state()
            {
                var s = g.s;
                states.AddOrUpdate(g, new state { line_width = s.line_width, line_join = s.line_join, line_cap = s.line_cap, line_color = s.line_color, fill_color = s.fill_color, font = s.font, saved = s });
                g.StoreTransform();
            }

            public void restore_state()
            {
                if (g.s.saved != null) states.AddOrUpdate(g, g.s.saved);
                g.ResetTransform();
            }

            public void new_path() => g.beginPath();

            public void ellipse(double x, double y, double width, double height, double lineWidth, color lineColor, color fillColor)
            {
                g.FillEllipse(new SolidBrush(fillColor), x, y, width, height);
                g.DrawEllipse(new Pen(lineColor, lineWidth), x, y, width, height);
            }

            /// <summary>A line of text in the font and fill colour, from (x, y), turned by the angle (radians).</summary>
            public void text_line(string text, double x, double y, double angle)
            {
                g.StoreTransform();
                g.TranslateTransform(x, y);
                g.RotateTransform(angle);
                g.DrawString(text, g.font, new SolidBrush(g.fill_color), 0, 0);
                g.ResetTransform();
            }
        }
    }
}
