using jalrofen.app;
using jalrofen.config;
using jalrofen.numerics;
using jalrofen.utils;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>The user's units, notation, significant figures and moment sign on displayed values.</summary>
    public class SettingsTests
    {
        static number_display_formatting notation(string type, int figures) => new number_display_formatting { type = type, significantFigures = figures };

        [Fact]
        public void SettingsChangedInOneContextShowInEveryDisplay()
        {
            TestProgram.start(TestProgram.newHome());
            var units = new LightweightUserUnitsFacade();
            units["Moment"] = MomentUnits.KipFoot.key;
            var settings = new user_context();
            var (oldUnits, oldNotation, oldFlip) = (settings.preferredUnits, settings.numberDisplayNotation, settings.flipMomentSign);
            (settings.preferredUnits, settings.numberDisplayNotation, settings.flipMomentSign) = (units, notation(NotationTypes.engineering, 4), true);
            try
            {
                var display = new user_context();
                Assert.Equal("-1.000e3 kip.ft", display.preferredUnits.format(1000 * 4448.2216152605 * 0.3048, MeasurementType.Moment, display.preferredNumberFormatter(), display.flipMomentSign));
                Assert.Equal("12.50 m", display.preferredUnits.format(12.5, MeasurementType.Length, display.preferredNumberFormatter(), display.flipMomentSign));
            }
            finally { (settings.preferredUnits, settings.numberDisplayNotation, settings.flipMomentSign) = (oldUnits, oldNotation, oldFlip); }
        }

        [Fact]
        public void SignificantFiguresInScientificAndEngineeringNotation()
        {
            Assert.Equal("1.235e4", SigFigUtils.format(12345.6789, 4, false));
            Assert.Equal("12.35e3", SigFigUtils.format(12345.6789, 4, true));
            Assert.Equal("123", SigFigUtils.format(123.456, 3, true));
            Assert.Equal("5.00", SigFigUtils.format(5, 3, false));
            Assert.Equal("12.0e-3", SigFigUtils.format(0.012, 3, true));
            Assert.Equal("-1.23e-3", SigFigUtils.format(-0.00123456, 3, false));
            Assert.Equal("1.00e1", SigFigUtils.format(9.9996, 3, false));
            Assert.Equal("1.00e6", SigFigUtils.format(999999, 3, true));
            Assert.Equal("0", SigFigUtils.format(-0.0, 3, true));
        }

        [Fact]
        public void UnitsNotationAndMomentSignApplyToTheirOwnValues()
        {
            var units = new LightweightUserUnitsFacade();
            Assert.Equal("m", units.unitFor(MeasurementType.Length).nameId);
            units["Length"] = LengthUnits.Foot.key;
            units["Moment"] = MomentUnits.KiloNewtonMeter.key;
            var n = notation(NotationTypes.engineering, 3);
            Assert.Equal("10.0 ft", units.format(3.048, MeasurementType.Length, n, true));
            Assert.Equal("12.5 kN.m", units.format(12500, MeasurementType.Moment, n, false));
            Assert.Equal("-12.5 kN.m", units.format(12500, MeasurementType.Moment, n, true));
            Assert.Equal("12.3e3", n.format(12345.6789));
            Assert.Equal("1.23e4", notation(NotationTypes.scientific, 3).format(12345.6789));
        }
    }
}
