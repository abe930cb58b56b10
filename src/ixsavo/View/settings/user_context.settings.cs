using jalrofen.config;

namespace jalrofen.app
{
    // The user's display settings (preferred units, number notation, moment sign convention): the app's, whichever copy
    // of the context reads or sets them.
    internal partial struct user_context
    {
        // Without an app (no UI, or before one is made) the settings start from their defaults and are not stored.
        static readonly UserSettings s_headlessSettings = new UserSettings();

        static UserSettings settings => App.Current?.UserSettings ?? s_headlessSettings;

        public LightweightUserUnitsFacade preferredUnits { get => settings.UnitSettings; set => settings.UnitSettings = value; }

        public number_display_formatting numberDisplayNotation { get => settings.notation; set => settings.notation = value; }

        public bool flipMomentSign { get => settings.flipMomentDiagram; set => settings.flipMomentDiagram = value; }

        public number_display_formatting preferredNumberFormatter() => settings.notation;
    }
}
