using System;
using System.Collections.Generic;
using ixsavo.limitchecks;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.solver;
using ixsavo.view.design.controller;
using jalrofen.numerics;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>Deflection and strength checks on beams solved by CalculationController.</summary>
    public class LimitsAndCombinationsTests
    {
        const double E = 200e9, I = 1e-4, A = 0.005, L = 6;

        static value_with_units m(double v) => new value_with_units(v, LengthUnits.Meter.key);
        static value_with_units Pa(double v) => new value_with_units(v, PressureUnits.Pa.key);

        static BeamAnalysisFile design(decimal? denominator, bool cantilever = false)
        {
            var d = new BeamAnalysisFile {
                id = "test", beamLength = m(L),
                material = new material_model { elasticModulus = Pa(E), yieldStrength = Pa(250e6), shearStrength = Pa(150e6) },
                crossSection = new geometry_model { momentOfInertia = new value_with_units(I, InertiaUnits.Meter.key), area = new value_with_units(A, AreaUnits.Meter.key) },
                pointLoads = new HashSet<LoadModel>(), distributedLoads = new HashSet<LoadModelEx>(), supports = new HashSet<ConstraintModel>(),
                limits = new limits_model { deflectionLimitDenominator = denominator },
            };
            foreach (var (id, type, x) in cantilever ? new[] { ("A", "fixed_support", 0.0) } : new[] { ("A", "simple_support", 0.0), ("B", "hinge_support", L) })
                d.supports.Add(new ConstraintModel { id = id, type = type, position = m(x) });
            return d;
        }

        static BeamAnalysisFile force(BeamAnalysisFile d, string id, double x, double p)
        {
            d.pointLoads.Add(new LoadModel { id = id, type = LoadType.Force, position = m(x), magnitude = new value_with_units(p, ForceUnits.Newton.key) });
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
    }
}
