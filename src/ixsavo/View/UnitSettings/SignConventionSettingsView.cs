/*
 * A settings group for the moment sign convention, with a label and a FlippedButton. The button's
 * drawing is mirrored vertically while the sign is inverted. A click toggles invertMomentSign,
 * writes it to the user context's design constraints as "yes" or "no" and saves them. It then
 * restyles the button and passes the new value to onSettingsModified. onUpdateViewModel reads the
 * value back from the constraints, and receiveProps sets it from outside. userContext and theme
 * must be set before the view is clicked or updated, and theme before it is painted.
 */
using System;
using AppKit;

using jalrofen.view;
using jalrofen.app;
using jalrofen.config;
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.numerics;
using ixsavo.config;
using jalrofen.drawing;
using Ixsavo.View.Common;
using num = jalrofen.vectors.Vector;

namespace ixsavo.view.settings
{
    /// <summary>
    /// A settings view for the unit-system sign convention.
    /// </summary>
    internal class SignConventionSettingsView : PortableGroupView
    {
        user_context _userContext;

        public user_context userContext { set => _userContext = value; }

        private PortableLabelView title;
        private PortableLabelView momentLabel;
        private FlippedButton momentButton;
        private Action<bool> _onSettingsModified;

        public Action<bool> onSettingsModified { set => _onSettingsModified = value; }

        private theme _theme;

        public theme theme { set => _theme = value; }

        public bool invertMomentSign;

        public override void create()
        {
            nativeInit(() => { });

            title = new PortableLabelView();
            title.text = "Sign Convention";
            Controls.Add(title);


            momentLabel = new PortableLabelView();
            momentLabel.text = "Moment sign:";
            momentLabel.direction = TextDirection.Left;
            momentLabel.alignment = Alignment.MIDDLE_RIGHT;
            Controls.Add(momentLabel);

            momentButton = new FlippedButton();
            momentButton.text = "Sagging (+)";
            // A starting frame only. LayoutSubviews places the button.
            momentButton.bounds = new double[] { 0, 0, 1, 20 };
            momentButton.isFocusable = false;
            momentButton.alignment = Alignment.MIDDLE_CENTER;
            Controls.Add(momentButton);
            base.create();


        }


        public override void wireEvents()
        {
            momentButton.selected += handleMomentButtonSelected;

            base.wireEvents();
        }

        private void handleMomentButtonSelected(IPortableView sender)
        {
            // The flag and the button's mirroring change together, before the constraints are
            // written and saved.
            invertMomentSign = !invertMomentSign;
            momentButton.flipped = invertMomentSign;
            _userContext.designConstraints.tryReadInvertMomentSignFromString(invertMomentSign ? "yes" : "no");
            _userContext.saveDesignConstraints();

            styleButtons();

            _onSettingsModified?.Invoke(invertMomentSign);
            Invalidate();
        }

        public override void unwireEvents()
        {
            momentButton.selected -= handleMomentButtonSelected;

            base.unwireEvents();
        }

        public override void LayoutSubviews()
        {
            base.LayoutSubviews();


            title.bounds = new double[] { 20, 10, bounds[2] - 40, 20 };

            // The label spans x 20 to 150 and is right-aligned. The button spans x 160 to 340,
            // both at y 40.
            double columnStart = 160;
            double controlWidth = 180;
            momentLabel.bounds = new double[] { columnStart - 140, 40, 130, 30 };
            momentButton.bounds = new double[] { columnStart, 40, controlWidth, 30 };



            double relativeBottom = 10;
            double plusSpace = 10;
            double visibleHeight = bounds[height] - relativeBottom;

            // With a height of 100 and a bottom padding of 6, the box starts at y 16 and is 90
            // high. It is inset 10 on each side.
            relativeBottom += GetPlatformPreferences().GroupBoxBottomPadding;
            groupBoxBounds = new double[] { plusSpace, relativeBottom, bounds[width] - 2 * plusSpace, visibleHeight };
        }

        void styleButtons()
        {
            // The button is styled as selected exactly while it is flipped.
            _theme.styleSelectedButton(momentButton, Selected(momentButton));
            _theme.styleNativeControl(momentButton.nativeControl);
        }


        class FlippedButton : LabelButtonUIViewEx
        {
            public bool flipped;

            public override void paint(IGraphics g0)
            {
                num scale = new num(0.5, 0.5);

                if (flipped)
                {
                    // Scale 0.5/0.5 and −0.5/0.5 give (1, −1). Translating to the centre,
                    // mirroring vertically and translating back flips the button in place.
                    g0.translate(btnWidth / 2, btnHeight / 2); g0.scale(scale.x / scale.y, -scale.x / scale.y); g0.translate(-btnWidth / 2, -btnHeight / 2);
                }
                base.paint(g0);
            }

            /// <summary>Told when the button is clicked.</summary>
            public event Action<IPortableView> selected;

            public bool isFocusable;

            double btnWidth => frame.width;
            double btnHeight => frame.height;

            /// <summary>
            /// Raises selected after the base trigger has run.
            /// </summary>
            public override void trigger()
            {
                base.trigger();
                selected?.Invoke(this);
            }
        }

        public override void onUpdateViewModel()
        {
            base.onUpdateViewModel();

            invertMomentSign = _userContext.designConstraints.invertMomentSign.value;
            momentButton.flipped = invertMomentSign;

            styleButtons();
        }

        // What the sign convention view lays itself out with, and what it is given: whether the moment sign is inverted.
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
            // Before create there is no button. The value is kept and applied by later updates.
            if (momentButton != null)
                momentButton.flipped = invertMomentSign;
        }

        public override void paint(IGraphics g)
        {
            base.paint(g);
            // The box is drawn only after LayoutSubviews has computed its bounds.
            if (groupBoxBounds != null)
                g.DrawRectangle(new Pen { Color = _theme.defaultGroupBoxStroke, Width = 1 }, groupBoxBounds[0], groupBoxBounds[1], groupBoxBounds[2], groupBoxBounds[3]);
        }
    }
}
