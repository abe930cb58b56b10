using System;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.settings
{
    // What the sign convention view lays itself out with, and what it is given: whether the moment sign is inverted.
    internal partial class SignConventionSettingsView
    {
        const int width = 2, height = 3;

        /// <summary>The group box drawn around the setting, as {x, y, width, height}.</summary>
        double[] groupBoxBounds;

        PortableGroupView Controls => this;

        static platform_preferences GetPlatformPreferences() => platform_preferences.current;

        /// <summary>The moment button shows selected while the sign is inverted.</summary>
        static bool Selected(FlippedButton button) => button.flipped;

        public void receiveProps(bool invertMomentSign)
        {
            this.invertMomentSign = invertMomentSign;
            if (momentButton != null)
                momentButton.flipped = invertMomentSign;
        }

        public override void paint(IGraphics g)
        {
            base.paint(g);
            if (groupBoxBounds != null)
                g.DrawRectangle(new Pen { Color = _theme.defaultGroupBoxStroke, Width = 1 }, groupBoxBounds[0], groupBoxBounds[1], groupBoxBounds[2], groupBoxBounds[3]);
        }

        partial class FlippedButton
        {
            /// <summary>Told when the button is clicked.</summary>
            public event Action<IPortableView> selected;

            public bool isFocusable;

            double btnWidth => frame.width;
            double btnHeight => frame.height;

            public override void trigger()
            {
                base.trigger();
                selected?.Invoke(this);
            }
        }
    }
}
