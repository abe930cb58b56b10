/*
 * Turns a section's stress profiles into normalized curves for a vertical plot. Each public entry
 * point returns early when the profile set is missing. One picks a single profile as an unsigned
 * curve, the other picks a positive and negative pair as signed curves. Both hand these to add,
 * which drops malformed profiles and scales the rest together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.numerics;
using ixsavo.model.plots;

namespace ixsavo.view.design.shapeeditor
{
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
            // A profile is kept only with non-null x and y of equal length and at least two
            // samples; when none is kept, nothing is added.
            var valid = profiles.Where(m => m.x != null && m.y != null && m.x.Length > 1 && m.x.Length == m.y.Length).ToArray();
            if (valid.Length == 0) return;
            // Heights and stresses are each scaled by the largest magnitude over all kept
            // profiles, so a pair shares one scale. Example: heights up to 0.2 and stresses from
            // -30 to 50 map the sample (height 0.1, stress 25) to (0.5, 0.5).
            var top = valid.Max(m => Math.Max(Math.Abs(m.x.Min.value), Math.Abs(m.x.Max.value)));
            var largest = valid.Max(m => Math.Max(Math.Abs(m.y.Min.value), Math.Abs(m.y.Max.value)));
            // Stress goes on the plot's x axis and height on its y axis, both within -1..1; a zero
            // scale gives 0 rather than dividing by zero.
            foreach (var m in valid)
                datas.Add(new plot_data {
                    points = Enumerable.Range(0, m.x.Length).Select(i => new point(largest > 0 ? m.y[i].value / largest : 0, top > 0 ? m.x[i].value / top : 0)).ToArray(),
                    signed = signed, lineWidth = lineWidth, lineColor = lineColor, fillColor = fillColor,
                });
        }
    }
}
