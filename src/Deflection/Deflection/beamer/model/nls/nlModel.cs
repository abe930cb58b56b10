/*
 * Gives material names as string constants, a general group followed by more specific grades, each
 * value spelled exactly as its identifier.
 */
namespace beamer.model.nls
{
    /// <summary>
    /// Being const, these values are copied into calling code when it is compiled, so a changed
    /// value only reaches code rebuilt against it.
    /// </summary>
    static class NLMaterialStrings
    {
        public const string aluminum = "aluminum";
        public const string aluminum_alloy = "aluminum_alloy";
        public const string cast_iron = "cast_iron";
        public const string copper = "copper";
        public const string lumber = "lumber";
        public const string magnesium = "magnesium";
        public const string magnesium_alloy = "magnesium_alloy";
        public const string steel = "steel";
        public const string titanium = "titanium";
        public const string concrete = "concrete";
        public const string plastic = "plastic";
        public const string wood = "wood";

        /// <summary>
        /// The second group names specific grades; as in the first, each value is the identifier's
        /// own spelling, digits and all, as in kevlar_reinforced_plastic_49.
        /// </summary>
        public const string wrought_aluminum = "wrought_aluminum";
        public const string gray_cast_iron = "gray_cast_iron";
        public const string malleable_cast_iron = "malleable_cast_iron";
        public const string red_brass_copper = "red_brass_copper";
        public const string bronze_copper = "bronze_copper";
        public const string stainless_steel = "stainless_steel";
        public const string tool_steel = "tool_steel";
        public const string low_strength_concrete = "low_strength_concrete";
        public const string high_strength_concrete = "high_strength_concrete";
        public const string kevlar_reinforced_plastic_49 = "kevlar_reinforced_plastic_49";
        public const string reinforced_plastic_30_percent_glass = "reinforced_plastic_30_percent_glass";
        public const string structural_douglas_fir = "structural_douglas_fir";
        public const string structural_white_spruce = "structural_white_spruce";
    }
}
