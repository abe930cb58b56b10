/*
 * Options for drawing a label box: background, foreground color, font, border, padding, centering
 * flags, corner radius, text line and shear vectors, and an icon switch. The derived lineStyle
 * falls back to a one-wide Foreground pen when Border is null.
 */
using jalrofen.vectors;
using jalrofen.drawing;
using jalrofen.numerics;

namespace beamer.common.render
{
    struct label_settings
    {
        public SolidBrush Background;
        public color Foreground;
        public Font Font;
        public bool centeredX;
        public bool centeredY;
        public Pen Border;
        public double PaddingX;
        public double PaddingY;
        public double cornerRadius;
        public Vector textLine;
        public Vector shear;
        public bool disableIcon;

        public color errorFrameColor => colors.Red;
        public Font defaultFont => Font;
        public Pen lineStyle => Border ?? new Pen(Foreground, 1);
        public Pen lintFontPen => new Pen(colors.White, 1);
    }
}
