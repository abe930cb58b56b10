/*
 * Checks the beam solver against closed-form textbook results for cantilevers, simple spans,
 * springs, internal hinges and settlements. Each test builds a design with the static helpers,
 * runs it through one CalculationController, and compares reactions, summary extremes and ruler
 * readings with the formulas. The helpers add to the design they are given and return it, so calls
 * nest: the innermost support is added first. run asserts that a solution was found before
 * anything is read, and at moves that controller's ruler, so it reads whichever design was run
 * last.
 */
using System;
using System.Collections.Generic;
using ixsavo.limitchecks;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.solver;
using ixsavo.view.design.controller;
using jalrofen.numerics;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>Textbook beams through CalculationController, on designs built as the program builds them.</summary>
    public class CalculationTests
    {
        /// <summary>
        /// EI = 200e9 × 1e-4 = 2e7 N·m² is the flexural rigidity in every deflection formula below,
        /// and L = 6 m is the default span.
        /// </summary>
        const double E = 200e9, I = 1e-4, EI = E * I, L = 6;

        /// <summary>
        /// The tolerance is relative, 1e-6 of |expected|. For an expected zero the 1e-12 floor
        /// leaves only 1e-18, so zero results are asserted separately with their own absolute
        /// bound.
        /// </summary>
        static void Near(double expected, double actual, string what = "")
            => Assert.True(Math.Abs(expected - actual) <= 1e-6 * Math.Max(Math.Abs(expected), 1e-12), $"{what}: expected {expected}, got {actual}");

        static value_with_units m(double v) => new value_with_units(v, LengthUnits.Meter.key);

        /// <summary>
        /// A blank design that has only the span, E and I, all in SI units. The empty sets let the
        /// helpers add supports and loads.
        /// </summary>
        static BeamAnalysisFile design(double length = L) => new BeamAnalysisFile {
            id = "test",
            beamLength = m(length),
            material = new material_model { elasticModulus = new value_with_units(E, PressureUnits.Pa.key) },
            crossSection = new geometry_model { momentOfInertia = new value_with_units(I, InertiaUnits.Meter.key) },
            pointLoads = new HashSet<LoadModel>(),
            distributedLoads = new HashSet<LoadModelEx>(),
            supports = new HashSet<ConstraintModel>(),
        };

        static BeamAnalysisFile support(BeamAnalysisFile d, string id, string type, double x, double settlement = 0, double? k = null)
        {
            // A settlement of 0 is stored as absent rather than as 0 m, and a null k adds no
            // spring. Only the vertical settlement and stiffness are set.
            d.supports.Add(new ConstraintModel {
                id = id, type = type, position = m(x),
                settlementY = settlement != 0 ? m(settlement) : (value_with_units?)null,
                springConstantY = k.HasValue ? new value_with_units(k.Value, ForceDensityUnits.NewtonPerMeter.key) : (value_with_units?)null,
            });
            return d;
        }

        static BeamAnalysisFile force(BeamAnalysisFile d, double x, double p)
        {
            // The id is "P" followed by the position. A negative p acts downward: the tests pass
            // -P and expect positive reactions.
            d.pointLoads.Add(new LoadModel { id = "P" + x, type = LoadType.Force, position = m(x), magnitude = new value_with_units(p, ForceUnits.Newton.key) });
            return d;
        }

        static BeamAnalysisFile uniform(BeamAnalysisFile d, double w)
        {
            var q = new value_with_units(w, ForceDensityUnits.NewtonPerMeter.key);
            // Runs from 0 to the design's own beamLength with equal end magnitudes, so it stays
            // full-length for any span given to design.
            d.distributedLoads.Add(new LoadModelEx { id = "w", type = LoadType.Distributed, position1 = m(0), magnitude1 = q, position2 = d.beamLength, magnitude2 = q });
            return d;
        }

        /// <summary>
        /// xUnit makes a new instance for each test, so each test has its own controller. Its ruler
        /// state carries over between at calls within one test.
        /// </summary>
        readonly CalculationController controller = new CalculationController();

        full_results run(BeamAnalysisFile d)
        {
            // The assertion stops the test before it reads the reactions, summary or ruler of an
            // unsolved design.
            var r = controller.FullAnalysisComputation(d);
            Assert.True(r.reactions.solutionFound);
            return r;
        }

        static double R(full_results r, string id) => r.reactions.byId()[id].force;
        static double Mr(full_results r, string id) => r.reactions.byId()[id].moment;

        horizontal_pointer_results at(double x)
        {
            // The ruler position is set before the refresh; the reading then comes from the last
            // design passed to run.
            controller.horizontalRulerX = x;
            controller.refreshRulerResults();
            return controller.rulerResults.horizontal.Value;
        }

        [Fact]
        public void SimplySupportedWithAMidSpanPointLoad()
        {
            double P = 10000;
            // With P = 10000 N, RA = RB = 5000 N, Mmax = 10000 × 6 / 4 = 15000 N·m at x = 3 m, and
            // the mid-span deflection is -10000 × 216 / (48 × 2e7) = -0.00225 m.
            var r = run(force(support(support(design(), "A", "simple_support", 0), "B", "hinge_support", L), L / 2, -P));
            Near(P / 2, R(r, "A"), "RA");
            Near(P / 2, R(r, "B"), "RB");
            Near(P * L / 4, r.summary.Value.maxMoment.value, "Mmax");
            Near(L / 2, r.summary.Value.maxMoment.x, "x of Mmax");
            Near(-P * L * L * L / (48 * EI), r.summary.Value.minDeflection.value, "ymax");
            Near(-P * L * L * L / (48 * EI), at(L / 2).deflection, "y at the ruler");
        }

        [Fact]
        public void CantileverWithAUniformLoad()
        {
            double w = 2000;
            // With w = 2000 N/m, RA = 12000 N, the support moment is -2000 × 36 / 2 = -36000 N·m
            // (hogging), and the tip deflection is -2000 × 1296 / (8 × 2e7) = -0.0162 m.
            var r = run(uniform(support(design(), "A", "fixed_support", 0), -w));
            Near(w * L, R(r, "A"), "RA");
            Near(-w * L * L / 2, at(0).moment, "M at the support");
            Near(-w * Math.Pow(L, 4) / (8 * EI), at(L).deflection, "y at the tip");
        }

        [Fact]
        public void SpringSupportTakesItsShareByItsStiffness()
        {
            double w = 2000, k = 5e5;
            var r = run(uniform(support(support(design(), "A", "fixed_support", 0), "S", "spring_support", L, k: k), -w));
            // Compatibility at the tip: the spring force times the cantilever flexibility L³/3EI
            // plus 1/k cancels the free tip deflection wL⁴/8EI. This gives 0.0162 / (3.6e-6 +
            // 2e-6) ≈ 2893 N, and a tip deflection of about -0.00579 m.
            double Rs = (w * Math.Pow(L, 4) / (8 * EI)) / (L * L * L / (3 * EI) + 1 / k);
            Near(Rs, R(r, "S"), "spring force");
            Near(-Rs / k, at(L).deflection, "spring's deflection");
        }

        [Fact]
        public void InternalHingeReleasesTheMoment()
        {
            double P = 10000, a = 2;
            // The hinge at 2 m makes the 4 m part up to B a simple span with P at its middle. Its
            // end shear of 5000 N loads the 2 m cantilever, giving RA = 5000 N, MA = 10000 N·m and
            // a hinge deflection of -5000 × 8 / (3 × 2e7) ≈ -6.67e-4 m.
            var d = support(support(support(design(), "A", "fixed_support", 0), "G", "gerber", a), "B", "simple_support", L);
            var r = run(force(d, 4, -P));
            Near(P / 2, R(r, "A"), "RA");
            Near(P / 2 * a, Mr(r, "A"), "MA");
            // The expected value is zero, so the bound is absolute, scaled to P·a.
            Assert.True(Math.Abs(at(a).moment) < 1e-6 * P * a, "M at the hinge");
            Near(-(P / 2) * a * a * a / (3 * EI), at(a).deflection, "y at the hinge");
        }

        [Fact]
        public void SettlementOfAFixedEndLoadsTheBeam()
        {
            double delta = 0.01;
            // A settlement of 0.01 m gives RA = 12 × 2e7 × 0.01 / 216 ≈ 11111 N and MA = 6 × 2e7 ×
            // 0.01 / 36 ≈ 33333 N·m. A positive settlement shows as a downward deflection of
            // -delta at B.
            var r = run(support(support(design(), "A", "fixed_support", 0), "B", "fixed_support", L, settlement: delta));
            Near(12 * EI * delta / (L * L * L), R(r, "A"), "RA");
            Near(6 * EI * delta / (L * L), Mr(r, "A"), "MA");
            Near(-delta, at(L).deflection, "y at the settled end");
        }

        [Fact]
        public void HoggingIsCheckedAgainstTheNegativeBendingStrengthAndNothingWithoutStrengths()
        {
            double P = 10000, S = 5e-4, Av = 0.002;
            // With a 10000 N tip load the cantilever's moment at the support is P·L = 60000 N·m
            // hogging, so the top fibre is checked against negativeBendingStrength: 60000 / 5e-4 /
            // 150e6 = 0.8.
            var d = force(support(design(), "A", "fixed_support", 0), L, -P);
            var s = run(d).summary.Value;
            var pa = new value_with_units(250e6, PressureUnits.Pa.key);
            var strengths = d.material with { yieldStrength = pa, bendingStrength = pa, negativeBendingStrength = new value_with_units(150e6, PressureUnits.Pa.key) };
            Assert.Equal(P * L / S / 150e6, stress_checks.check(s, strengths, S, S, Av).topRatio.Value, 9);
            // The material as designed has no strengths, so there is no stress ratio and no
            // violation. Default limits likewise give no deflection ratio.
            var bare = stress_checks.check(s, d.material, S, S, Av);
            Assert.Null(bare.topRatio);
            Assert.Null(bare.shearRatio);
            Assert.False(bare.anyViolation);
            Assert.Null(deflection_checks.check(s, new limits_model()).ratio);
        }

        [Fact]
        public void TooFewSupportsAreReportedUnstable()
        {
            // A single simple support leaves the beam free to move. The controller reports it
            // unstable and produces no analysis.
            var single = controller.FullAnalysisComputation(force(support(design(), "A", "simple_support", 0), L / 2, -1000));
            Assert.True(single.reactions.isUnstable);
            Assert.False(single.reactions.solutionFound);
            Assert.Null(single.analysis);

            // A gerber hinge between two simple supports makes a mechanism, which is also reported
            // unstable.
            var mechanism = support(support(support(design(), "A", "simple_support", 0), "G", "gerber", 3), "B", "simple_support", L);
            Assert.True(controller.FullAnalysisComputation(force(mechanism, 2, -1000)).reactions.isUnstable);
        }
    }
}
