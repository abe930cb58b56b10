/*
 * Builds one shared factory of unit label strings. Current is created once when the type is first
 * used, and the private constructor keeps it the only instance and fills it through init. Each
 * setString call passes a key and an identical second string made of "1 ", a unit name from
 * StudiedCaseHolderUtils, and an exponent in "^(n)" form.
 */
using jalrofen.localization;
using jalrofen.magnitude;

namespace jalrofen.ixsavo.localization
{
    class NLUnitsStringFactory : AbstractLocalizableStringFactory
    {
        public static readonly NLUnitsStringFactory Current = new NLUnitsStringFactory();
        private NLUnitsStringFactory() : base()
        {
            init();
        }
        /// <summary>
        /// meters gets exponents −2, −1, 1, 2, 3 and 4. kilograms_forceInMeter gets −2, −1 and 1
        /// through 6, plus one compound key for the product of both units to the power −1. For a
        /// unit name U, the square key reads "1 U^(2)".
        /// </summary>
        private void init()
        {
            var studyCaseKey = StudiedCaseHolderUtils.meters;
            setString("1 " + studyCaseKey + "^(-1)", "1 " + studyCaseKey + "^(-1)");
            setString("1 " + studyCaseKey + "^(-2)", "1 " + studyCaseKey + "^(-2)");
            setString("1 " + studyCaseKey + "^(1)", "1 " + studyCaseKey + "^(1)");
            setString("1 " + studyCaseKey + "^(2)", "1 " + studyCaseKey + "^(2)");
            setString("1 " + studyCaseKey + "^(3)", "1 " + studyCaseKey + "^(3)");
            setString("1 " + studyCaseKey + "^(4)", "1 " + studyCaseKey + "^(4)");

            setString("1 " + StudiedCaseHolderUtils.kilograms_forceInMeter + "^(-2)", "1 " + StudiedCaseHolderUtils.kilograms_forceInMeter + "^(-2)");
            setString("1 (" + StudiedCaseHolderUtils.kilograms_forceInMeter + "*" + StudiedCaseHolderUtils.meters + ")^(-1)", "1 (" + StudiedCaseHolderUtils.kilograms_forceInMeter + "*" + StudiedCaseHolderUtils.meters + ")^(-1)");
            setString("1 " + StudiedCaseHolderUtils.kilograms_forceInMeter + "^(-1)", "1 " + StudiedCaseHolderUtils.kilograms_forceInMeter + "^(-1)");
            setString("1 " + StudiedCaseHolderUtils.kilograms_forceInMeter + "^(1)", "1 " + StudiedCaseHolderUtils.kilograms_forceInMeter + "^(1)");
            setString("1 " + StudiedCaseHolderUtils.kilograms_forceInMeter + "^(2)", "1 " + StudiedCaseHolderUtils.kilograms_forceInMeter + "^(2)");
            setString("1 " + StudiedCaseHolderUtils.kilograms_forceInMeter + "^(3)", "1 " + StudiedCaseHolderUtils.kilograms_forceInMeter + "^(3)");
            setString("1 " + StudiedCaseHolderUtils.kilograms_forceInMeter + "^(4)", "1 " + StudiedCaseHolderUtils.kilograms_forceInMeter + "^(4)");
            setString("1 " + StudiedCaseHolderUtils.kilograms_forceInMeter + "^(5)", "1 " + StudiedCaseHolderUtils.kilograms_forceInMeter + "^(5)");
            setString("1 " + StudiedCaseHolderUtils.kilograms_forceInMeter + "^(6)", "1 " + StudiedCaseHolderUtils.kilograms_forceInMeter + "^(6)");
        }
    }
}
