using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.numerics;
using jalrofen.vectors;
using ixsavo.model.plots;
using ixsavo.view.design.diagrams;
using ixsavo.view.design.editor.diagrams.components;

namespace ixsavo.view.design.controller {

    partial class CrossSectionDiagramsResultsController {
        /// <summary>Whether the plots show the largest stresses (else the smallest).</summary>
        public bool isMax { get; set; } = true;

        limit_plot_vectors? takenLimits;

        /// <summary>Whether these limits are new since the last ones taken (and takes them).</summary>
        bool shouldReload(ref limit_plot_vectors? limits) {
            if (takenLimits != null && EqualityComparer<limit_plot_vectors?>.Default.Equals(takenLimits, limits)) return false;
            takenLimits = limits;
            return true;
        }

        /// <summary>Gives the group's plots the largest stress profile, and the smallest to its trailing plot when asked.</summary>
        void applyDiagramStyle(PlotViewGroupHelper group, plot_layer layer, DiagramsInteractionController controller, plot_model? max, plot_model? min, bool shouldApplyToTrailingCompression) {
            group.plotViews[0].setModel(max, null, default);
            if (shouldApplyToTrailingCompression) group.plotViews[1].setModel(min, null, default);
        }

        /// <summary>A profile of zeros over the given number of rows.</summary>
        static plot_model y_vectors_for(int rows) => new plot_model { x = new NumericVector(Enumerable.Range(0, rows).Select(i => (double)i).ToArray()), y = new NumericVector(rows), measurementType = MeasurementType.Pressure };

        /// <summary>Makes a value for each row.</summary>
        class map {
            readonly Func<int, Vector> f;
            public map(Func<int, Vector> f) { this.f = f; }
            public List<Vector> toList(NumericValue rows) => Enumerable.Range(0, (int)rows.value).Select(f).ToList();
        }
    }

    static class CrossSectionStressPlots {
        /// <summary>The number of rows of a profile.</summary>
        extension(plot_model plot) {
            public NumericValue height => plot.y?.Length ?? 0;
        }

        extension(limit_plot_vectors limits) {
            public stress_limits stress => new stress_limits(limits);
        }

        public static Vector asVec2Gd<A, B>(this (A, B) v) where A : IConvertible where B : IConvertible => new Vector(Convert.ToDouble(v.Item1), Convert.ToDouble(v.Item2));

        public static double toFootUnits(this double length) => UnitConversions.fromInternalUnits(length, LengthUnits.Foot.key);

        public static double toKilopascalUnits(this double stress) => UnitConversions.fromInternalUnits(stress, PressureUnits.Kpa.key);
    }

    /// <summary>The stress limits over the section's height, by the kind of stress.</summary>
    class stress_limits {
        readonly limit_plot_vectors limits;
        public stress_limits(limit_plot_vectors limits) { this.limits = limits; }

        public NumericVector @for(string type) => type.StartsWith("shear") ? limits.verticalShearStrength : limits.vertialBendingStrength;
    }
}
