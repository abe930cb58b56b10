using ixsavo.view.design.controller;

namespace jalrofen.app
{
    internal partial struct user_context
    {
        /// <summary>The theme the screens are drawn in.</summary>
        public jalrofen.core.config.theme theme => global::ixsavo.view.design.ThemeController.instance.currentTheme;

        /// <summary>Another product's screen breakpoints and significance thresholds (see OtherProductPanel).</summary>
        public OtherProductPanel screen => OtherProductPanel.screenOfOtherProduct;
        public OtherProductPanel thresholds => OtherProductPanel.screenOfOtherProduct;
    }
}
