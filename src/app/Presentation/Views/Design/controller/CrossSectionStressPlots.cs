/*
 * Helpers for the stress plots: a plot's row count, limit vectors as stress limits, a pair as a
 * Vector, and internal-unit lengths and stresses in feet and kilopascals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.numerics;
using jalrofen.vectors;
using ixsavo.model.plots;

namespace ixsavo.view.design.controller {
    static class CrossSectionStressPlots {
        /// <summary>The number of rows of a profile.</summary>
        extension(plot_model plot) {
            // A plot with no y values counts as zero rows.
            public NumericValue height => plot.y?.Length ?? 0;
        }

        extension(limit_plot_vectors limits) {
            public stress_limits stress => new stress_limits(limits);
        }

        public static Vector asVector<A, B>(this (A, B) v) where A : IConvertible where B : IConvertible => new Vector(Convert.ToDouble(v.Item1), Convert.ToDouble(v.Item2));

        public static double toFootUnits(this double length) => UnitConversions.fromInternalUnits(length, LengthUnits.Foot.key);

        public static double toKilopascalUnits(this double stress) => UnitConversions.fromInternalUnits(stress, PressureUnits.Kpa.key);
    }
}
