/*
 * Draws a label button on a rounded rectangle with a corner radius that defaults to 5. It accepts
 * optional background and text colours for the enabled and disabled states, and falls back to the
 * button's own colours when these are unset.
 */
using AppKit;
using jalrofen.drawing;

namespace jalrofen.view
{
	class RoundRectangleButtonUIViewEx : LabelButtonUIViewEx
	{
		double _radius = 5;
		public double radius { set => _radius = value; }

		color? _enabled_BackgroundColor, _disabled_BackgroundColor, _enabled_TextColor, _disabled_TextColor;
		/// <summary>The background and the title's colour while enabled and while disabled (unset: the button's own).</summary>
		public color enabled_BackgroundColor { set { _enabled_BackgroundColor = value; invalidate(); } }
		public color disabled_BackgroundColor { set { _disabled_BackgroundColor = value; invalidate(); } }
		public color enabled_TextColor { set { _enabled_TextColor = value; invalidate(); } }
		public color disabled_TextColor { set { _disabled_TextColor = value; invalidate(); } }

		/// <summary>The title's colour.</summary>
		public void setTitleColor(color c) => TextColor = c;

		public override void paint(IGraphics g)
		{
			// The state colour is copied into TextColor only when it differs, and this happens
			// before the base paint draws the title.
			var stateTextColor = isEnabled ? _enabled_TextColor : _disabled_TextColor;
			if (stateTextColor != null && !stateTextColor.Value.Equals(TextColor))
				TextColor = stateTextColor.Value;
			base.paint(g);
		}
		
		protected override void drawBackgroundHandler (IGraphics g)
		{
			// When disabled, the rectangle is filled only if a disabled colour is set, and nothing
			// more is drawn. When enabled, the enabled colour takes precedence over
			// currentBackgroundColor.
			if(!isEnabled && _disabled_BackgroundColor != null)
				g.FillRoundedRectangle(new SolidBrush(_disabled_BackgroundColor.Value), 0, 0, Frame.Width, Frame.Height, _radius);
			if(!isEnabled)
			return;
			
			g.FillRoundedRectangle(new SolidBrush(_enabled_BackgroundColor ?? currentBackgroundColor), 0, 0, Frame.Width, Frame.Height, _radius);
		}
	}
}
