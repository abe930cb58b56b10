namespace jalrofen.localization
{
    /// <summary>The ruler's label formats ({0}: the distance shown).</summary>
    static class LocalizedStrings
    {
        public const string _0_SPAN = "{0} span", N_0 = "{0}";
        /// <summary>The captions of the section's stress plots.</summary>
        public const string BENDING_STRESS = "Bending stress", AVERAGE_SHEAR_STRESS = "Average shear stress";
        /// <summary>The section card's button that opens the section library.</summary>
        public const string OPEN_SECTION_LIBRARY = "Section library";
        /// <summary>The material card's buttons that open the material library and switch the beam's self-weight.</summary>
        public const string OPEN_MATERIAL_LIBRARY = "Material library", SELF_WEIGHT = "Self-weight";
    }
}
