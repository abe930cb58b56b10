using jalrofen.config;
using ixsavo.config;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.util;
using jalrofen.base_type.ex;
using ixsavo.util.text;
using jalrofen.tools;
using jalrofen.util.distances;
using ixsavo.base_type;
using CoreGraphics;
using jalrofen.geometry;
using MoreLinq;
using ixsavo.view.numpad;

namespace ixsavo.view.design.numpad
{
    class NumpadButton : LabelButtonUIViewEx
    {
        public Digit? DigitValue;

        public NumpadButton(string caption, Digit? digitValue, NumpadStyles stylesheet)
        {
            if (stylesheet != null)
            {
                textLabel.style = NumpadStyles.numpadLabelTextStyle;
                contentPadding = new Padding(top: 15, right: 12, bottom: 0, left: 12);
            }
            else
            {
                BackgroundColorSource = palss.numpad_button_background_color;

                contentPadding = new Padding(10, 6);
                outerCornerRadius = 3f;

                outerPaddingSource = dimss.border;

                borderColorSource = NumpadStyles.numpadButtonBorderColorSource;
                labelStyle = model.styles.numpad_button_label;
                focusedTextColorSource = NumpadStyles.numpadButtonTextActive;
                labelStyleDisabled = model.styles.numpad_button_label_disabled;
            }
            this.caption = caption;
            DigitValue = digitValue;
        }

        public NumpadButton(string caption, Digit? digitValue) : this(caption, digitValue, null)
        {
        }

        protected override void drawBackgroundHandler(IGraphics g)
        {
            base.drawBackgroundHandler(g);
            if (borderWidth > 0 && borderColorSource != null)
            {
                g.DrawRoundedRect(bounds.NSInsetBy(2, 2).ToCGRect(), outerCornerRadius, borderColorSource.Get(), borderWidth);
            }
        }
    }
}
