using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.view;

namespace ixsavo.view.settings
{
	/// <summary>A button's looks: normal in the base style with the text's color and font (grayed out when disabled), pressed in the theme's highlight.</summary>
	class stylesheet_state_machine
	{
		public readonly stylesheet normal, highlighted;

		public stylesheet_state_machine(stylesheet style, text_style text, bool enabled, theme theme)
		{
			normal = style;
			normal.ForegroundColor = enabled ? text.color : theme.grayedOut.foreground;
			normal.Font = new Font(text.font, text.size);
			highlighted = normal;
			highlighted.BackgroundColor = theme.highlighted.background;
			highlighted.ForegroundColor = theme.highlighted.foreground;
		}
	}
}
