using jalrofen.app;
using jalrofen.drawing;
using jalrofen.numerics;
using ixsavo.model.design;

namespace jalrofen.core.config
{
    // What the home screen's cards are drawn with: the light and dark schemes, the card's outline, and the units
    // and density of a design's volume and mass caption.
    partial struct theme
    {
        public static theme light => Themes.ColorSchemeDefault;

        public static theme dark => new theme {
            bg = colors.Black,
            bgActive = colors.DarkSlateGray,
            textColor = colors.White,
            accentColor = colors.DodgerBlue,
            iconColor = colors.LightGray,
        };

        public static theme blue => new theme {
            bg = colors.White,
            bgActive = colors.AliceBlue,
            textColor = colors.DodgerBlue,
            accentColor = colors.DodgerBlue,
            iconColor = colors.SteelBlue,
        };

        // The card's outline colour.
        public color defaultGroupBoxStroke => textColor.Equals(colors.White) ? new color(0x3A, 0x3A, 0x3C) : new color(0xD1, 0xD1, 0xD6);

        public unit_info_data volumeUnits => VolumeUnits.Meter;

        public unit_info_data massUnits => new unit_info_data { key = new unit_info { nameId = "t" }, legacyLongId = "tonnes", legacyShortId = "t", ReferenceConversion = 1000 };

        // The density (kg/m3) a design's mass is worked out with: steel's.
        public double materialDensity => 7850;

        // How a card's design takes its stored section: none here.
        public sectionSetter sectionSetter => null;

        // The working dimensions a template design starts from.
        public section_preferences workingConstructor() => new user_context().preferences_section;
    }

    // Whether the screens are drawn in the dark scheme.
    static class togglesAreDark
    {
        public static bool value { get; set; }
    }
}
