using jalrofen.numerics;
using MathNet.Numerics.LinearAlgebra;
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.vectors;
using ixsavo.equations;
using ixsavo.model.calculation;
using ixsavo.model.equations;
using ixsavo.model.plots;
using ixsavo.model.solver;

namespace ixsavo.plots
{
    /// <summary>
    /// Reads the piecewise equations: values at a point (the rulers), the extreme values and where they occur,
    /// and the whole analysis output (equations, plot segments, plot vectors, summary) of a solved beam.
    /// </summary>
    class EquationBeamPlotServices
    {
        private static readonly PlotSegmentsService plotSegmentsService = new PlotSegmentsService();
        private static readonly EquationServices equationServices = new EquationServices();

        public EquationBeamPlotServices() {
        }

        /// <summary>Equations, plots and summary of solved reactions.</summary>
        public beam_analysis_output analyze(reactions_solution reactions, int plotPoints = PlotSegmentsService.DEFAULT_POINTS)
        {
            // The steps depend on each other in this order. The summary reads the flattened
            // ranges, not the plot points.
            var equations = equationServices.equations(reactions.subProblems);
            var flattened = equationServices.flatten(equations);
            var segments = plotSegmentsService.segments(flattened, plotPoints);
            var plots = plotSegmentsService.join(segments);
            var summary = summarize(flattened, reactions);
            return new beam_analysis_output {
                equations = equations,
                flattenedEquations = flattened,
                plotSegments = segments,
                resultantPlots = plots,
                bendingCurve = new Vector(plots.deflection.ToDoubleArray()),
                resultsSummary = summary,
                displayResults = reactions.solutionFound,
            };
        }

        /// <summary>The range holding x: the one starting at x (the last one at the right end), or, with
        /// <paramref name="fromLeft"/>, the one ending at x (the first one at the left end).</summary>
        public static int indexAt((SubProblem, EquationPartition)[] flattened, double x, bool fromLeft = false)
        {
            // Example with ranges [0,2] and [2,5]: x = 2 gives 1, or 0 with fromLeft. x = 5 gives
            // 1, and x = 0 with fromLeft gives 0. Anything outside [0,5] gives -1.
            if (flattened == null || flattened.Length == 0) return -1;
            double x0 = flattened[0].Item2.left.value, x1 = flattened[flattened.Length - 1].Item2.right.value;
            if (x < x0 || x > x1) return -1;
            if (!fromLeft) {
                for (int i = 0; i < flattened.Length; ++i)
                    if (x >= flattened[i].Item2.left.value && x < flattened[i].Item2.right.value) return i;
                // Reached when x is the right end, which no half-open range contains.
                return flattened.Length - 1;
            }
            for (int i = flattened.Length - 1; i >= 0; --i)
                if (x > flattened[i].Item2.left.value && x <= flattened[i].Item2.right.value) return i;
            return 0;
        }

        public SinglePlotValue? valueAt((SubProblem, EquationPartition)[] flattened, double x, bool fromLeft = false)
        {
            int i = indexAt(flattened, x, fromLeft);
            if (i < 0) return null;
            // The aggregate of the range holding x, so at a jump fromLeft chooses the side.
            var e = flattened[i].Item2.aggregate;
            return new SinglePlotValue {
                x = x,
                shear = e.shearAt(x).Cleaned,
                moment = e.momentAt(x).Cleaned,
                slope = e.slopeAt(x).Cleaned,
                deflection = e.deflectionAt(x).Cleaned,
            };
        }

        /// <summary>The horizontal ruler at x; null off the beam or without equations.</summary>
        public horizontal_pointer_results? horizontalPointer((SubProblem, EquationPartition)[] flattened, double x)
        {
            // Both sides are read to show jumps in V, M and θ. The deflection and span index come
            // from the right-hand side.
            var right = valueAt(flattened, x);
            var left = valueAt(flattened, x, fromLeft: true);
            if (right == null || left == null) return null;
            return new horizontal_pointer_results {
                x = x,
                shear = right.Value.shear, moment = right.Value.moment, slope = right.Value.slope, deflection = right.Value.deflection,
                shearLeft = left.Value.shear, momentLeft = left.Value.moment, slopeLeft = left.Value.slope,
                subProblemIndex = flattened[indexAt(flattened, x)].Item1.index,
            };
        }

        /// <summary>
        /// The vertical ruler at x, height y above the neutral axis of a section of second moment I; the shear
        /// stress needs the first moment of area above y and the width at y.
        /// </summary>
        public vertical_pointer_results? verticalPointer((SubProblem, EquationPartition)[] flattened, double x, double y, double I,
            double? firstMomentOfArea = null, double? width = null)
        {
            var v = valueAt(flattened, x);
            if (v == null) return null;
            // With M sagging positive, y > 0 above the axis is in compression. Example: M = 10, y
            // = 0.1, I = 0.001 gives -1000.
            double V = v.Value.shear, M = v.Value.moment;
            return new vertical_pointer_results {
                x = x, y = y, shear = V, moment = M,
                normalStress = -M * y / I,
                shearStress = firstMomentOfArea != null && width != null && width.Value > 0 ? V * firstMomentOfArea.Value / (I * width.Value) : (double?)null,
            };
        }

        /// <summary>The extremes of a function over all ranges: at the ends of each range (both sides of a jump)
        /// and where its derivative vanishes inside.</summary>
        static (extreme_value max, extreme_value min, extreme_value maxAbs) extremes(
            (SubProblem, EquationPartition)[] flattened, Func<coefficient_equations, NumericVector> pick)
        {
            var max = new extreme_value { value = double.NegativeInfinity };
            var min = new extreme_value { value = double.PositiveInfinity };
            // The NaN x makes the first candidate be taken even when it is 0.
            var maxAbs = new extreme_value { value = 0, x = double.NaN };
            foreach (var (_, p) in flattened) {
                var e = p.aggregate;
                double l = p.left.value, r = p.right.value;
                var nc = pick(e);
                var c = nc.ToDoubleArray();
                // error estimate to snap rounding noise to 0
                double noise = nc.Select((v, i) => v.ErrorEstimate * Math.Pow(r - l, i)).Sum();
                // Local coordinates from 0 to r - l. Each range's ends are candidates, so both
                // sides of a jump at a shared x are seen.
                var candidates = new List<double> { 0, r - l };
                candidates.AddRange(CoefficientEquationsUtils.roots(CoefficientEquationsUtils.derivative(c), 0, r - l));
                foreach (var t in candidates) {
                    double v = CoefficientEquationsUtils.evaluate(c, t);
                    if (Math.Abs(v) <= noise) v = 0;
                    // The right end maps to r exactly, avoiding rounding in l + (r - l).
                    double x = t == r - l ? r : l + t;
                    // Strict comparisons keep the first of equal values.
                    if (v > max.value) max = new extreme_value { value = v, x = x };
                    if (v < min.value) min = new extreme_value { value = v, x = x };
                    if (Math.Abs(v) > Math.Abs(maxAbs.value) || double.IsNaN(maxAbs.x)) maxAbs = new extreme_value { value = v, x = x };
                }
            }
            return (max, min, maxAbs);
        }

        public results_summary summarize((SubProblem, EquationPartition)[] flattened, reactions_solution reactions)
        {
            var s = new results_summary {
                reactions = reactions.supportReactions,
                constraintResults = reactions.constraintResults,
            };
            // With no ranges, only the reactions are filled in.
            if (flattened.Length == 0) return s;
            s.beamLength = flattened[flattened.Length - 1].Item2.right.value - flattened[0].Item2.left.value;
            (s.maxShear, s.minShear, s.maxAbsShear) = extremes(flattened, e => e.forceCoefficients);
            (s.maxMoment, s.minMoment, s.maxAbsMoment) = extremes(flattened, e => e.momentCoefficients);
            (s.maxSlope, s.minSlope, s.maxAbsSlope) = extremes(flattened, e => e.thetaCoefficients);
            (s.maxDeflection, s.minDeflection, s.maxAbsDeflection) = extremes(flattened, e => e.deltaCoefficients);
            return s;
        }
    }
}
