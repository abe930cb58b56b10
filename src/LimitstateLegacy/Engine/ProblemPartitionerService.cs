using System.Collections.Generic;
using jalrofen.numerics;
using ixsavo.model.cases.loading;
using ixsavo.model.equations;
using ixsavo.model.solver;
using System.Runtime.CompilerServices;
using System;
using System.Linq;

namespace ixsavo.solver
{
    /// <summary>
    /// Splits the beam at its constraints into spans (<see cref="SubProblem"/>s): the constraints, sorted and
    /// cleaned up (<see cref="handleSpecialCases"/>), with free ("floating") ends added where the beam has no
    /// constraint (<see cref="prependAndAppendFloatingConstraints"/>), are the nodes; each span gets the loads on
    /// it, distributed loads cut at the nodes (<see cref="assignReactionsToSubProblems"/>).
    /// </summary>
    class ProblemPartitionerService
    {
        /// <summary>Positions closer than this fraction of the beam length are the same place.</summary>
        public const double POSITION_TOLERANCE_RATIO = 1e-9;

        /// <summary>What the special cases changed, in words (for a report or a log).</summary>
        public readonly List<string> notes = new List<string>();

        public ProblemPartitionerService() {
        }

        // The beam's length in the partition being made (the loads are cut and kept within it).
        double beamLength;

        /// <summary>
        /// The 1e-300 floor keeps the tolerance above 0 when the length is 0. Example: length 10
        /// gives 1e-8.
        /// </summary>
        static double tolerance(double beamLength) => POSITION_TOLERANCE_RATIO * Math.Max(Math.Abs(beamLength), 1e-300);

        /// <summary>
        /// The spans of the beam, and the constraints that bound them (nodes: one more than the spans, sorted,
        /// the first at 0 and the last at the beam length).
        /// </summary>
        public SubProblem[] partition(solver_input input, out ConstraintPrimitive[] nodes)
        {
            // Notes describe only the current partition.
            notes.Clear();
            double L = input.beamLength;
            beamLength = L;
            var constraints = input.constraints.Where(c => c != null).Select(c => c.clone()).ToList();
            // Order matters. Cleaning first snaps constraints onto the ends, so floating ends are
            // added only where none remains, and the labels are set on the final list.
            handleSpecialCases(constraints, L);
            prependAndAppendFloatingConstraints(constraints, L);
            labelConstraintIndices(constraints);
            nodes = constraints.ToArray();

            // With a positive beam length there are at least two nodes, so there is at least one
            // span.
            var subProblems = new SubProblem[nodes.Length - 1];
            for (int i = 0; i < subProblems.Length; ++i) {
                subProblems[i] = new SubProblem {
                    index = i,
                    input = new sub_problem_input {
                        left = nodes[i].Location,
                        right = nodes[i + 1].Location,
                        EI = input.EI,
                        isLast = i == subProblems.Length - 1,
                        leftConstraint = nodes[i],
                        rightConstraint = nodes[i + 1],
                        reactions = new ReactionPrimitive[0],
                    }
                };
            }
            // Runs after the spans exist, because loads are placed by span bounds.
            assignReactionsToSubProblems(subProblems, input.reactions);
            return subProblems;
        }

        /// <summary>Sorts the constraints by location and gives each the span that starts at it (the last one: the last span).</summary>
        private void labelConstraintIndices(IEnumerable<ConstraintPrimitive> constraints)
        {
            // A List is sorted in place. partition relies on this, since it builds nodes from the
            // same list afterwards.
            var list = constraints as List<ConstraintPrimitive> ?? constraints.ToList();
            list.Sort((a, b) => a.Location.CompareTo(b.Location));
            for (int i = 0; i < list.Count; ++i)
                list[i].subProblemIndex = Math.Min(i, Math.Max(list.Count - 2, 0));
        }

        /// <summary>Adds a floating (free) constraint at x = 0 and at x = beamLength where none stands.</summary>
        public void prependAndAppendFloatingConstraints(List<ConstraintPrimitive> constraints, double beamLength)
        {
            double tol = tolerance(beamLength);
            // Inserting at the start and adding at the end keeps a sorted list sorted.
            if (!constraints.Any(c => Math.Abs(c.Location) <= tol))
                constraints.Insert(0, ConstraintPrimitive.floating(0));
            if (!constraints.Any(c => Math.Abs(c.Location - beamLength) <= tol))
                constraints.Add(ConstraintPrimitive.floating(beamLength));
        }

        /// <summary>
        /// The cases the matrix method cannot take as given: a constraint off the beam is dropped, one within the
        /// tolerance of an end is moved onto it; constraints at the same place are merged into one (fixed over
        /// rigid over spring over Gerber; springs add up; a Gerber joint at a support makes the support release the
        /// moment, unless it is fixed); a Gerber joint at an end of the beam is a free end; a spring of no positive
        /// constant is no support.
        /// </summary>
        public void handleSpecialCases(List<ConstraintPrimitive> constraints, double beamLength) {
            double tol = tolerance(beamLength);
            // Backwards, so RemoveAt does not shift entries still to be visited.
            for (int i = constraints.Count - 1; i >= 0; --i) {
                var c = constraints[i];
                // An unknown type aborts the whole partition.
                ConstraintTypes.normalize(c.ConstraintType); // throws on an unknown type
                // Non-finite locations are dropped along with those beyond the tolerance.
                if (!double.IsFinite(c.Location) || c.Location < -tol || c.Location > beamLength + tol) {
                    notes.Add($"constraint {c.constraintId} at {c.Location} is off the beam: dropped");
                    constraints.RemoveAt(i);
                    continue;
                }
                // Clamped into [0, beamLength], then snapped exactly onto an end within the
                // tolerance.
                c.Location = Math.Min(Math.Max(c.Location, 0), beamLength);
                if (Math.Abs(c.Location) <= tol) c.Location = 0;
                if (Math.Abs(c.Location - beamLength) <= tol) c.Location = beamLength;
                // The negated test also catches a NaN constant.
                if (c.isSpring && !(c.springConstant > 0)) {
                    notes.Add($"spring {c.constraintId} at {c.Location} has no positive constant: no support");
                    c.ConstraintType = ConstraintTypes.FLOATING;
                }
                if (!double.IsFinite(c.SettlementDelta)) c.SettlementDelta = 0;
            }

            constraints.Sort((a, b) => a.Location.CompareTo(b.Location));
            var merged = new List<ConstraintPrimitive>();
            int k = 0;
            while (k < constraints.Count) {
                int j = k + 1;
                while (j < constraints.Count && constraints[j].Location - constraints[k].Location <= tol) ++j;
                merged.Add(mergeGroup(constraints.GetRange(k, j - k)));
                k = j;
            }

            foreach (var c in merged) {
                // Exact comparison works because locations near an end were snapped onto it above.
                bool atEnd = c.Location == 0 || c.Location == beamLength;
                if (!atEnd) continue;
                if (c.normalizedType == ConstraintTypes.GERBER) {
                    notes.Add($"Gerber joint {c.constraintId} at the end of the beam: a free end");
                    c.ConstraintType = ConstraintTypes.FLOATING;
                }
                // A node at an end never releases the moment.
                c.releasesMoment = false;
            }

            constraints.Clear();
            constraints.AddRange(merged);
        }

        ConstraintPrimitive mergeGroup(List<ConstraintPrimitive> group)
        {
            if (group.Count == 1) return group[0];
            // Precedence: rotation restraint, then deflection restraint, then spring, then Gerber,
            // then the first.
            var primary =
                group.FirstOrDefault(c => c.restrainsRotation) ??
                group.FirstOrDefault(c => c.restrainsDeflection) ??
                group.FirstOrDefault(c => c.isSpring) ??
                group.FirstOrDefault(c => c.normalizedType == ConstraintTypes.GERBER) ??
                group[0];
            var result = primary.clone();
            // The merged node sits at the leftmost location in the group.
            result.Location = group[0].Location;
            bool gerber = group.Any(c => c.normalizedType == ConstraintTypes.GERBER || c.releasesMoment);
            if (!result.restrainsDeflection && result.isSpring) {
                var springs = group.Where(c => c.isSpring).ToList();
                // Constants add, and the settlement is weighted by constant. Example: 100 at 0.01
                // and 300 at 0.03 give 400 at 0.025.
                double ksum = springs.Sum(c => c.springConstant);
                result.springConstant = ksum;
                result.SettlementDelta = springs.Sum(c => c.springConstant * c.SettlementDelta) / ksum;
            }
            // Any Gerber or releasing member makes the result release, unless it is clamped or is
            // itself a Gerber joint.
            if (gerber && !result.restrainsRotation && result.normalizedType != ConstraintTypes.GERBER)
                result.releasesMoment = true;
            // The absorbed ids, including ones they had absorbed earlier, stay traceable to this
            // node.
            foreach (var c in group)
                if (!ReferenceEquals(c, primary)) {
                    if (c.constraintId != null) result.mergedConstraintIds.Add(c.constraintId);
                    result.mergedConstraintIds.AddRange(c.mergedConstraintIds);
                }
            notes.Add($"constraints at {result.Location} merged into {result}");
            return result;
        }

        /// <summary>Gives each span its loads: point loads by position (at a node, by onLeftSegment), distributed
        /// loads cut at the nodes. Loads off the beam are dropped, distributed loads clipped to it.</summary>
        private void assignReactionsToSubProblems(SubProblem[] subProblems, ReactionPrimitive[] reactions) {
            double tol = tolerance(beamLength);
            int n = subProblems.Length;
            var lists = subProblems.Select(_ => new List<ReactionPrimitive>()).ToArray();
            foreach (var src in reactions) {
                if (src == null) continue;
                // Shape functions are results, not loads.
                if (src is ShapeFunction) continue;
                if (src.isForce || src.isMoment) {
                    double p = src.Position;
                    if (!double.IsFinite(p) || p < -tol || p > beamLength + tol) {
                        notes.Add($"load {src.loadId} at {p} is off the beam: dropped");
                        continue;
                    }
                    p = Math.Min(Math.Max(p, 0), beamLength);
                    int target = -1;
                    bool onLeft = false;
                    // At a node, a load at the first node goes to span 0 and one at the last node
                    // to the last span. At an inner node, onLeftSegment chooses the span to the
                    // left or the right.
                    for (int i = 0; i <= n; ++i) {
                        double x = i < n ? subProblems[i].left : subProblems[n - 1].right;
                        if (Math.Abs(p - x) <= tol) {
                            p = x;
                            if (i == 0) target = 0;
                            else if (i == n) { target = n - 1; onLeft = true; }
                            else if (src.onLeftSegment) { target = i - 1; onLeft = true; }
                            else target = i;
                            break;
                        }
                    }
                    // Not at a node, so the load lies strictly inside exactly one span.
                    if (target < 0)
                        for (int i = 0; i < n; ++i)
                            if (p > subProblems[i].left && p < subProblems[i].right) { target = i; break; }
                    var r = src.clone();
                    r.Position = p;
                    r.PositionB = p;
                    r.onLeftSegment = onLeft;
                    r.subProblemIndex = target;
                    lists[target].Add(r);
                }
                else if (src.isDistributed) {
                    double a = src.Position, b = src.PositionB;
                    var s = src;
                    // A reversed load is flipped with its end values swapped, so a ≤ b from here
                    // on.
                    if (b < a) {
                        s = src.clone();
                        s.Position = b; s.PositionB = a; s.Value = src.ValueB; s.ValueB = src.Value;
                        a = s.Position; b = s.PositionB;
                    }
                    // Loads no longer than the tolerance, or with non-finite ends, are dropped.
                    if (!double.IsFinite(a) || !double.IsFinite(b) || b - a <= tol) {
                        notes.Add($"distributed load {src.loadId} has no length: dropped");
                        continue;
                    }
                    for (int i = 0; i < n; ++i) {
                        double l = Math.Max(a, subProblems[i].left), r = Math.Min(b, subProblems[i].right);
                        // Overlaps no longer than the tolerance are skipped, so no span gets a
                        // sliver.
                        if (r - l <= tol) continue;
                        if (Math.Abs(l - subProblems[i].left) <= tol) l = subProblems[i].left;
                        if (Math.Abs(r - subProblems[i].right) <= tol) r = subProblems[i].right;
                        var piece = s.clone();
                        piece.Position = l;
                        piece.PositionB = r;
                        // End intensities come from the whole load at the cut points, so the
                        // pieces together keep its profile.
                        piece.Value = s.intensityAt(l);
                        piece.ValueB = s.intensityAt(r);
                        piece.subProblemIndex = i;
                        lists[i].Add(piece);
                    }
                    // Only a note here. The clipping itself happened in the loop, which kept only
                    // overlaps with spans.
                    if (a < -tol || b > beamLength + tol)
                        notes.Add($"distributed load {src.loadId} clipped to the beam");
                }
                else throw new ArgumentException("unknown load type: " + src.loadType);
            }
            // Assigned back, so the change reaches the span whether sub_problem_input is a struct
            // or a class.
            for (int i = 0; i < n; ++i) {
                var input = subProblems[i].input;
                input.reactions = lists[i].ToArray();
                subProblems[i].input = input;
            }
        }
    }
}
