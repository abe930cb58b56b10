using System;
using System.Collections.Generic;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.frame;
using ixsavo.solve;
using ixsavo.view.design.controller;
using jalrofen.numerics;
using jalrofen.vectors;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>Frame designs (nodes, members, hinges) solved by the frame stiffness model.</summary>
    public class FrameTests
    {
        const double E = 200e9, I = 1e-4, A = 1e-2;

        static void Near(double expected, double actual, double tolerance = 1e-6)
            => Assert.True(Math.Abs(expected - actual) <= tolerance * Math.Max(1, Math.Abs(expected)), $"expected {expected}, got {actual}");

        static value_with_units m(double v) => new value_with_units(v, LengthUnits.Meter.key);

        static BeamAnalysisFile member(double length, double w = 0)
        {
            var d = new BeamAnalysisFile {
                id = "member", beamLength = m(length),
                material = new material_model { elasticModulus = new value_with_units(E, PressureUnits.Pa.key) },
                crossSection = new geometry_model { momentOfInertia = new value_with_units(I, InertiaUnits.Meter.key), area = new value_with_units(A, AreaUnits.Meter.key) },
                pointLoads = new HashSet<LoadModel>(), distributedLoads = new HashSet<LoadModelEx>(), supports = new HashSet<ConstraintModel>(),
            };
            var q = new value_with_units(-w, ForceDensityUnits.NewtonPerMeter.key);
            if (w != 0) d.distributedLoads.Add(new LoadModelEx { id = "w", type = LoadType.Distributed, position1 = m(0), magnitude1 = q, position2 = m(length), magnitude2 = q });
            return d;
        }

        static frame_node node(string id, double x, double y, bool fixX = false, bool fixY = false, bool fixRotation = false)
            => new frame_node { id = id, location = new Vector(x, y), constraintX = fixX, constraintY = fixY, rotationConstraintZ = fixRotation };

        [Fact]
        public void AOneMemberFrameGivesTheBeamCalculationsReactions()
        {
            double L = 6;
            var design = member(L, 2000);
            design.supports.Add(new ConstraintModel { id = "A", type = "fixed_support", position = m(0) });
            design.supports.Add(new ConstraintModel { id = "B", type = "simple_support", position = m(L) });
            var beam = new CalculationController().FullAnalysisComputation(design);

            var file = new FrameDesignFile {
                nodes = new[] { node("a", 0, 0, true, true, true), node("b", L, 0, false, true) },
                connections = new[] { new frame_connection { id = "c1", nodeA = "a", nodeB = "b" } },
            };
            var frame = FrameAnalysisFrontEnd.IterateSolve(file, new Dictionary<string, IBeamSetupModel> { ["c1"] = design });
            Near(beam.reactions.constraintResultsById["A"].force, frame.reactionVector[1]);
            Near(beam.reactions.constraintResultsById["A"].moment, frame.reactionVector[2]);
            Near(beam.reactions.constraintResultsById["B"].force, frame.reactionVector[4]);
        }

        [Fact]
        public void AHingedMemberEndCarriesNoMoment()
        {
            // pinned-base portal whose beam is hinged to the right column: that column only props the beam
            double h = 4, L = 5, w = 1000;
            var file = new FrameDesignFile {
                nodes = new[] { node("a", 0, 0, true, true, true), node("b", 0, h), node("c", L, h), node("d", L, 0, true, true) },
                connections = new[] {
                    new frame_connection { id = "c1", nodeA = "a", nodeB = "b" },
                    new frame_connection { id = "c2", nodeA = "b", nodeB = "c", hingeB = true },
                    new frame_connection { id = "c3", nodeA = "c", nodeB = "d", hingeA = true },
                },
            };
            var frame = FrameAnalysisFrontEnd.IterateSolve(file, new Dictionary<string, IBeamSetupModel> { ["c1"] = member(h), ["c2"] = member(L, w), ["c3"] = member(h) });
            Near(0, frame.beams[1].localTotalForceVector[5], 1e-9);
            Near(0, frame.reactionVector[9], 1e-9);
            Near(w * L, frame.reactionVector[1] + frame.reactionVector[10]);
            Near(w * L * L / 2 - frame.reactionVector[10] * L, frame.reactionVector[2]);
        }
    }
}
