using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.vectors;
using ixsavo.model.plots;

namespace ixsavo.view.design.shapeeditor
{
    partial class VerticalPlotView
    {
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
            var signed = datas.Any(d => d.signed);
            var width = signed ? frame.width / 2 : frame.width;
            originInVector = new Vector(signed ? 0 : -1, 1);
            dataPaths = datas.ToDictionary(d => d, d => new path(
                new[] { new point(0, d.points[0].y) }.Concat(d.points.Select(p => new point(p.x * width, p.y))).Append(new point(0, d.points[d.points.Length - 1].y)).ToArray()));
        }
    }

    /// <summary>One curve of a vertical plot: each value over the largest magnitude shown (x) at its height over the section's half height (y, 1 top to -1 bottom), and how it is drawn.</summary>
    class plot_data
    {
        public point[] points;
        public bool signed;
        public double lineWidth;
        public color lineColor, fillColor;
    }

    /// <summary>Builds a vertical plot's curves from the section's stress profiles (plot_model: x the height above the neutral axis, y the stress).</summary>
    static class CustomPlotView
    {
        public static void createUnitSymmetricLine(List<plot_data> datas, max_internal_stress_vertical_plots? v, Func<max_internal_stress_vertical_plots, plot_model> profile, double lineWidth, color lineColor, color fillColor, number_display_formatting notation)
        {
            if (v == null) return;
            add(datas, new[] { profile(v.Value) }, false, lineWidth, lineColor, fillColor);
        }

        public static void createUnitAsymmetricLines(List<plot_data> datas, max_internal_stress_vertical_plots? v, Func<max_internal_stress_vertical_plots, plot_model> positive, Func<max_internal_stress_vertical_plots, plot_model> negative, double lineWidth, color lineColor, color fillColor)
        {
            if (v == null) return;
            add(datas, new[] { positive(v.Value), negative(v.Value) }, true, lineWidth, lineColor, fillColor);
        }

        static void add(List<plot_data> datas, plot_model[] profiles, bool signed, double lineWidth, color lineColor, color fillColor)
        {
            var valid = profiles.Where(m => m.x != null && m.y != null && m.x.Length > 1 && m.x.Length == m.y.Length).ToArray();
            if (valid.Length == 0) return;
            var top = valid.Max(m => Math.Max(Math.Abs(m.x.Min.value), Math.Abs(m.x.Max.value)));
            var largest = valid.Max(m => Math.Max(Math.Abs(m.y.Min.value), Math.Abs(m.y.Max.value)));
            foreach (var m in valid)
                datas.Add(new plot_data {
                    points = Enumerable.Range(0, m.x.Length).Select(i => new point(largest > 0 ? m.y[i].value / largest : 0, top > 0 ? m.x[i].value / top : 0)).ToArray(),
                    signed = signed, lineWidth = lineWidth, lineColor = lineColor, fillColor = fillColor,
                });
        }
    }

    /// <summary>The ranges the stress plots' captions show, from the section's stress profiles.</summary>
    static class StressProfileRanges
    {
        static value_with_units stress(double v) => new value_with_units(v, MeasurementType.Pressure);

        extension(max_internal_stress_vertical_plots p)
        {
            public (value_with_units minimum_value_average_shear, value_with_units maximum_value_average_shear) minMaxStressMagnitude =>
                (stress(p.crossSectionShearStressProfile.y?.Min.value ?? 0), stress(p.crossSectionShearStressProfile.y?.Max.value ?? 0));

            public (value_with_units minimum_value_of_positive_and_negative_compression, value_with_units maximum_value_of_positive_and_negative_compression) minMaxCompressionTension =>
                (stress(Math.Min(p.crossSectionNormalStressProfileNeg.y?.Min.value ?? 0, p.crossSectionNormalStressProfilePos.y?.Min.value ?? 0)),
                 stress(Math.Max(p.crossSectionNormalStressProfileNeg.y?.Max.value ?? 0, p.crossSectionNormalStressProfilePos.y?.Max.value ?? 0)));
        }

        /// <summary>Applies <paramref name="f"/> to the pair's two parts.</summary>
        public static R DoIt<T1, T2, R>(this (T1, T2) pair, Func<T1, T2, R> f) => f(pair.Item1, pair.Item2);
    }
}
