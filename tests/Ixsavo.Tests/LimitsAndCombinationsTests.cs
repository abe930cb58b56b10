using System;
using System.Collections.Generic;
using System.Linq;
using ixsavo.limitchecks;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.solver;
using ixsavo.view.design.controller;
using jalrofen.numerics;
using limitstate;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>Deflection and strength checks and the Eurocode load combinations, on beams solved by CalculationController.</summary>
    public class LimitsAndCombinationsTests
    {
        const double E = 200e9, I = 1e-4, A = 0.005, L = 6;

        static value_with_units m(double v) => new value_with_units(v, LengthUnits.Meter.key);
        static value_with_units Pa(double v) => new value_with_units(v, PressureUnits.Pa.key);

        static BeamAnalysisFile design(decimal? denominator, bool cantilever = false)
        {
            var d = new BeamAnalysisFile {
                id = "test", beamLength = m(L),
                material = new material_model { elasticModulus = Pa(E), weightDensity = new value_with_units(77000, MassVolumeDensityUnits.NewtonsPerCubicMeter.key), yieldStrength = Pa(250e6), shearStrength = Pa(150e6) },
                crossSection = new geometry_model { momentOfInertia = new value_with_units(I, InertiaUnits.Meter.key), area = new value_with_units(A, AreaUnits.Meter.key) },
                pointLoads = new HashSet<LoadModel>(), distributedLoads = new HashSet<LoadModelEx>(), supports = new HashSet<ConstraintModel>(),
                limits = new limits_model { deflectionLimitDenominator = denominator },
            };
            foreach (var (id, type, x) in cantilever ? new[] { ("A", "fixed_support", 0.0) } : new[] { ("A", "simple_support", 0.0), ("B", "hinge_support", L) })
                d.supports.Add(new ConstraintModel { id = id, type = type, position = m(x) });
            return d;
        }

        static BeamAnalysisFile force(BeamAnalysisFile d, string id, double x, double p, string category = null)
        {
            d.pointLoads.Add(new LoadModel { id = id, type = LoadType.Force, position = m(x), magnitude = new value_with_units(p, ForceUnits.Newton.key), category = category });
            return d;
        }

        static BeamAnalysisFile uniform(BeamAnalysisFile d, string id, double w, string category)
        {
            var q = new value_with_units(w, ForceDensityUnits.NewtonPerMeter.key);
            d.distributedLoads.Add(new LoadModelEx { id = id, type = LoadType.Distributed, position1 = m(0), magnitude1 = q, position2 = d.beamLength, magnitude2 = q, category = category });
            return d;
        }

        static results_summary solve(IBeamSetupModel d) => new CalculationController().FullAnalysisComputation(d).summary.Value;

        [Fact]
        public void TheDeflectionLimitAndTheStrengthsAreCheckedOnTheSolvedBeam()
        {
            double P = 50000, S = 5e-4, Av = 0.002, delta = P * L * L * L / (48 * E * I);
            var d = force(design(360), "P", L / 2, -P);
            var s = solve(d);
            var deflection = deflection_checks.check(s, d.limits);
            Assert.Equal(L / 360, deflection.allowableDeflection.Value, 9);
            Assert.Equal(delta / (L / 360), deflection.ratio.Value, 6);
            Assert.False(deflection.anyViolation);
            Assert.True(deflection_checks.check(s, new limits_model { deflectionLimitDenominator = 1000 }).anyViolation);
            Assert.Null(deflection_checks.check(s, new limits_model()).ratio);

            var stress = stress_checks.check(s, d.material, S, S, Av);
            Assert.Equal(P * L / 4 / S / 250e6, stress.topRatio.Value, 9);
            Assert.Equal(P / 2 / Av / 150e6, stress.shearRatio.Value, 9);
            Assert.False(stress.anyViolation);
            Assert.True(stress_checks.check(s, d.material, S / 2, S, Av).anyViolation);
            var both = check_results.of(deflection, stress);
            Assert.Equal(deflection.ratio.Value, both.deflection.Value.value, 9);
            Assert.Equal(stress.bottomRatio.Value, both.bendingStrengthBottom.Value.value, 9);
        }

        [Fact]
        public void HoggingIsCheckedAgainstTheNegativeBendingStrengthAndNothingWithoutStrengths()
        {
            double P = 10000, S = 5e-4, Av = 0.002;
            var d = force(design(null, true), "P", L, -P);
            d.material = d.material with { bendingStrength = Pa(250e6), negativeBendingStrength = Pa(150e6) };
            var s = solve(d);
            Assert.Equal(P * L / S / 150e6, stress_checks.check(s, d.material, S, S, Av).topRatio.Value, 9);

            var bare = stress_checks.check(s, new material_model { elasticModulus = Pa(E) }, S, S, Av);
            Assert.Null(bare.topRatio);
            Assert.Null(bare.shearRatio);
            Assert.False(bare.anyViolation);
        }

        [Fact]
        public void EurocodeCombinationsLeadEachVariableCategoryInTurnAndSolveFactored()
        {
            var d = force(uniform(uniform(design(250), "g", -2000, "dead"), "q", -3000, "B"), "w", L / 2, -1000, "wind");
            d.applyBeamWeight = true;
            var combos = new LoadCombinationsGenerator().generate(d);
            Assert.Equal(2, combos.Count(c => c.limitStateType == LimitStateType.Ultimate));
            Assert.Equal(5, combos.Count(c => c.limitStateType == LimitStateType.Serviceability));
            load_combination named(string source) => combos.Single(c => c.source == "EN 1990 " + source);
            double factor(string source, string id) { var t = named(source).loadCaseTerms.Single(x => x.loadGroup.loadId == id); return t.gamma * t.psi; }
            Assert.Equal(1.35, factor("6.10, leading: B", "g"), 9);
            Assert.Equal(1.35, factor("6.10, leading: B", "beamWeight"), 9);
            Assert.Equal(1.5 * 0.6, factor("6.10, leading: B", "w"), 9);
            Assert.Equal(1.5 * 0.7, factor("6.10, leading: wind", "q"), 9);
            Assert.Equal(0.2, factor("6.15b frequent, leading: wind", "w"), 9);
            Assert.Equal(0.3, factor("6.15b frequent, leading: wind", "q"), 9);

            double weight = 77000 * A;
            var uls = solve(LoadCombinationsGenerator.factored(d, named("6.10, leading: B")));
            Assert.Equal((1.35 * (2000 + weight) + 1.5 * 3000) * L * L / 8 + 0.9 * 1000 * L / 4, uls.maxMoment.value, 6);
            var quasi = solve(LoadCombinationsGenerator.factored(d, named("6.16b quasi-permanent")));
            Assert.Equal((2000 + weight + 0.3 * 3000) * L * L / 8, quasi.maxMoment.value, 6);
        }
    }
}
