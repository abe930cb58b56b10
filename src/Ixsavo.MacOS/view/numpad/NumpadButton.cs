/*
 * A numpad key: a label button with a caption and, for digit keys, the digit it types. Built
 * without a stylesheet it gets the full default look: background, padding, corner radius, margin,
 * border color, enabled and disabled label styles and focused text color. Built with one, it takes
 * only the numpad font and its padding. The disabled setter turns clicks off and recolors the
 * caption, and the background handler adds a rounded border when a border color is set.
 */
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
        /// <summary>
        /// Null for keys that type no digit.
        /// </summary>
        public Digit? DigitValue;
        float outerCornerRadius;
        color? borderColorSource;
        double borderWidth = 1;
        stylesheet labelStyle, labelStyleDisabled;

        /// <summary>A disabled button takes no click and shows its caption in the disabled style.</summary>
        public bool disabled
        {
            set
            {
                isEnabled = !value;
                var style = value ? labelStyleDisabled : labelStyle;
                // The caption is recolored only when the chosen style gives a foreground color;
                // otherwise it keeps its current color.
                if (style.ForegroundColor != null)
                    TextColor = style.ForegroundColor.Value;
            }
        }

        public NumpadButton(string caption, Digit? digitValue, NumpadStyles stylesheet)
        {
            // This path leaves the border color and both label styles unset, so no border is
            // drawn.
            if (stylesheet != null)
            {
                TextFont = NumpadStyles.numpadLabelTextStyle.Font;
                contentPadding = new Padding(top: 15, right: 12, bottom: 0, left: 12);
            }
            else
            {
                BackgroundColor = NumpadStyles.numpadButtonBackgroundColor;

                contentPadding = new Padding(10, 6);
                outerCornerRadius = 3f;

                margin = new Padding(NumpadStyles.numpadButtonBorder);

                borderColorSource = NumpadStyles.numpadButtonBorderColorSource;
                labelStyle = NumpadStyles.numpadButtonLabel;
                focusedTextColorSource = NumpadStyles.numpadButtonTextActive;
                labelStyleDisabled = NumpadStyles.numpadButtonLabelDisabled;
            }
            this.caption = caption;
            DigitValue = digitValue;
        }

        /// <summary>
        /// Passes no stylesheet, so the key gets the full default look.
        /// </summary>
        public NumpadButton(string caption, Digit? digitValue) : this(caption, digitValue, null)
        {
        }

        /// <summary>A key of the numpad by its caption: a digit, the separator, or (an empty caption) a key captioned afterwards.</summary>
        public NumpadButton(NumpadEditPortableView numpad, string caption) : this(caption, caption.Length == 1 ? Digit.ParseString(caption) : (Digit?)null)
        {
        }

        /// <summary>The key's caption.</summary>
        public string caption { get => Text; set => Text = value; }

        /// <summary>Called with the key when it is clicked.</summary>
        public System.Action<IPortableView> click { get => onClick; set => onClick = value; }

        Padding contentPadding { set => padding = value; }

        color focusedTextColorSource { set => selected_TextColor = value; }

        protected override void drawBackgroundHandler(IGraphics g)
        {
            base.drawBackgroundHandler(g);
            // The border sits 2 in from each edge. A 60 by 40 key gets a rounded rectangle at (2,
            // 2) sized 56 by 36, with the default look's corner radius of 3 and a width of 1.
            if (borderWidth > 0 && borderColorSource != null)
            {
                g.DrawRoundedRectangle(new Pen { Color = borderColorSource.Value, Width = borderWidth }, 2, 2, frame.width - 4, frame.height - 4, outerCornerRadius);
            }
        }
    }
}
