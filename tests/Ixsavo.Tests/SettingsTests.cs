/*
 * Sets moment and length units, engineering notation with four significant figures and a flipped
 * moment sign on one `user_context`, then checks that a freshly made `user_context` formats values
 * with all of them. The old settings are saved first and restored in `finally`, because these
 * settings outlive the context that set them and would change the other tests' displays.
 */
using jalrofen.app;
using jalrofen.config;
using jalrofen.numerics;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>The user's units, notation, significant figures and moment sign on displayed values.</summary>
    public class SettingsTests
    {
        /// <summary>
        /// Builds the notation setting from a notation type and a count of significant figures.
        /// </summary>
        static number_display_formatting notation(string type, int figures) => new number_display_formatting { type = type, significantFigures = figures };

        [Fact]
        public void SettingsChangedInOneContextShowInEveryDisplay()
        {
            TestProgram.start(TestProgram.newHome());
            var units = new LightweightUserUnitsFacade();
            units["Moment"] = MomentUnits.KipFoot.key;
            units["Length"] = LengthUnits.Inch.key;
            var settings = new user_context();
            // The three settings are saved together, so that `finally` puts back exactly what was
            // there before.
            var (oldUnits, oldNotation, oldFlip) = (settings.preferredUnits, settings.numberDisplayNotation, settings.flipMomentSign);
            (settings.preferredUnits, settings.numberDisplayNotation, settings.flipMomentSign) = (units, notation(NotationTypes.engineering, 4), true);
            try
            {
                // A second context made after the change reads the new settings, so they are not
                // kept per instance.
                var display = new user_context();
                // 1000 kip·ft in N·m is 1000 × 4448.2216 N × 0.3048 m; engineering notation with
                // four figures gives 1.000e3, and the flipped sign gives the leading minus.
                Assert.Equal("-1.000e3 kip.ft", display.preferredUnits.format(1000 * 4448.2216152605 * 0.3048, MeasurementType.Moment, display.preferredNumberFormatter(), display.flipMomentSign));
                // 0.3048 m is 12 in; four significant figures give 12.00.
                Assert.Equal("12.00 in", display.preferredUnits.format(12 * 0.0254, MeasurementType.Length, display.preferredNumberFormatter(), display.flipMomentSign));
                Assert.Equal("33.00 in3", display.preferredUnits.format(33 * 0.0254 * 0.0254 * 0.0254, MeasurementType.Volume, display.preferredNumberFormatter(), false)); // a section modulus, in the length unit's cube
            }
            finally { (settings.preferredUnits, settings.numberDisplayNotation, settings.flipMomentSign) = (oldUnits, oldNotation, oldFlip); }
        }
    }
}
