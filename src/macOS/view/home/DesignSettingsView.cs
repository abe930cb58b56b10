using jalrofen.app;
using jalrofen.core.config;
using ixsavo.view.settings;

namespace ixsavo.view.home
{
    // The home toolbar's settings: shows the settings screen for the user.
    class DesignSettingsView
    {
        user_context _userContext;

        public user_context userContext { set { _userContext = value; } }

        public void showSettings()
        {
            // Passes the context as last set. It is null if userContext was never assigned.
            Platform.Current.UIFramework.pushActivity<DeflectionSettingsActivity>(_userContext, null, new activity_props());
        }
    }
}
