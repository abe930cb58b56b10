using jalrofen.app;
using jalrofen.view;

namespace ixsavo.view.settings
{
    // What the units view lays itself out with, and what it is given: the user's units.
    internal partial class UnitSettingsView
    {
        const int width = 2, height = 3;

        /// <summary>The settings screen showing this view, if one does.</summary>
        internal static DeflectionSettingsActivity g_settingsActivity;

        double[] _bounds;

        /// <summary>The frame as {x, y, width, height}: read from the frame, kept until boundsChanged gives it back.</summary>
        new double[] bounds => _bounds = base.bounds;

        void boundsChanged() => base.bounds = _bounds;

        PortableGroupView Controls => this;

        static platform_preferences GetPlatformPreferences() => platform_preferences.current;

        public user_context userContext { set => _userUnits = value.preferredUnits; }

        public void receiveProps(jalrofen.config.LightweightUserUnitsFacade userUnits) => _userUnits = userUnits;

        /// <summary>Puts the button at <paramref name="x"/> on its row's line, as wide as it asks, and moves x past it.</summary>
        void LayoutButton(ref UnitRowView row, jalrofen.view.PortableButton button, ref double x, int index)
        {
            button.bounds = new double[] { x, row.label.bounds[1], button.preferredWidth, buttonHeight };
            x += button.preferredWidth;
        }
    }
}
