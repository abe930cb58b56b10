/*
 * Turns the aggregate equations of each span range into sampled vectors of shear, moment, slope
 * and deflection. segments shares a point budget among the ranges by length. segment samples one
 * range evenly with both ends included, and join concatenates the results in order.
 */
using System;
using System.Linq;
using jalrofen.numerics;
using ixsavo.model.equations;
using ixsavo.model.plots;
using ixsavo.model.solver;

namespace ixsavo.plots {
    /// <summary>Samples the equations into plot segments, one per range, both ends included.</summary>
    class PlotSegmentsService
    {
        /// <summary>About this many points along the whole beam (each range gets at least <see cref="MIN_POINTS_PER_RANGE"/>).</summary>
        public const int DEFAULT_POINTS = 201;
        /// <summary>
        /// This is the floor on each range's sample count in segments, so a short range still gets
        /// 9 points.
        /// </summary>
        public const int MIN_POINTS_PER_RANGE = 9;

        public PlotSegmentsService() {
        }

        public plot_segment segment(EquationPartition p, int points)
        {
            double l = p.left.value, r = p.right.value;
            // Fewer than 2 points become 2, so the divisor points - 1 is never zero and both ends
            // are present.
            points = Math.Max(points, 2);
            var e = p.aggregate;
            // The last x is set to r exactly rather than computed, so the segment ends on the
            // range's right end without rounding error; l=0, r=1, points=5 gives 0, 0.25, 0.5,
            // 0.75, 1.
            var xs = Enumerable.Range(0, points).Select(i => i == points - 1 ? r : l + (r - l) * i / (points - 1)).ToArray();
            return new plot_segment {
                left = l, right = r,
                x = new NumericVector(xs),
                shear = new NumericVector(xs.Select(x => e.shearAt(x))),
                moment = new NumericVector(xs.Select(x => e.momentAt(x))),
                slope = new NumericVector(xs.Select(x => e.slopeAt(x))),
                deflection = new NumericVector(xs.Select(x => e.deflectionAt(x))),
            };
        }

        public (SubProblem, plot_segment)[] segments((SubProblem, EquationPartition)[] flattened, int totalPoints = DEFAULT_POINTS)
        {
            // No ranges give no segments, which also keeps the first and last index lookups below
            // in bounds.
            if (flattened.Length == 0) return new (SubProblem, plot_segment)[0];
            double x0 = flattened[0].Item2.left.value, x1 = flattened[flattened.Length - 1].Item2.right.value;
            // The floor keeps the share computed below finite when the ranges have zero total
            // length.
            double length = Math.Max(x1 - x0, 1e-300);
            return flattened.Select(f => {
                double len = f.Item2.right.value - f.Item2.left.value;
                // Points follow the range's share of the beam, plus one. With 201 points, a
                // quarter of the beam gets ceil(50.25)+1 = 52, and a hundredth gets ceil(2.01)+1 =
                // 4, which is then raised to 9.
                int n = Math.Max(MIN_POINTS_PER_RANGE, (int)Math.Ceiling(totalPoints * len / length) + 1);
                return (f.Item1, segment(f.Item2, n));
            }).ToArray();
        }

        /// <summary>The segments one after the other.</summary>
        public resultant_plot_vectors join((SubProblem, plot_segment)[] segments)
        {
            // Each shared breakpoint appears twice in the joined vectors, once as one segment's
            // last x and once as the next one's first, so the values on both sides of it are kept.
            NumericVector cat(Func<plot_segment, NumericVector> f) => new NumericVector(segments.SelectMany(s => f(s.Item2)));
            return new resultant_plot_vectors {
                x = cat(s => s.x),
                shear = cat(s => s.shear),
                moment = cat(s => s.moment),
                slope = cat(s => s.slope),
                deflection = cat(s => s.deflection),
            };
        }
    }
}
