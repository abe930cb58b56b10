/*
 * Carries one label's text, position, style, colour, measured text size and error message as a
 * mutable struct, with a method that overlays a stylesheet on its settings.
 */
using jalrofen.vectors;
using jalrofen.drawing;

namespace beamer.common.render {
	internal struct label_render_info {
		private string _text;
		private Vector _location;
		private label_settings _labelSettings;
		private Vector _textSize;
		private color _color;
		private string _errorMessage;

		public string text {
			get => _text;
			set => _text = value;
		}

		public Vector location {
			get => _location;
			set => _location = value;
		}

		public label_settings labelSettings {
			get => _labelSettings;
			set => _labelSettings = value;
		}

		// The label's style and the centre it is drawn about.
		public label_settings spec => _labelSettings;
		public Vector adjustedCenter => _location;

		public color color {
			get => _color;
			set => _color = value;
		}
		// The colour at half its opacity, for a label drawn see-through.
		public color adjustedColor => color.FromArgb(_color.A / 2, _color);

		public string ErrorMessage {
			get => _errorMessage;
			set => _errorMessage = value;
		}

		/// <summary>
		/// Overlays only the stylesheet entries that are set, so a null font or missing colour
		/// leaves the current value; because this is a struct, the change lands only in the
		/// variable it is called on, not in copies made earlier.
		/// </summary>
		public void setStyle(jalrofen.config.stylesheet stylesheet) {
			if (stylesheet.Font != null) _labelSettings.Font = stylesheet.Font;
			// The foreground also becomes the label's own colour, so adjustedColor follows it: a
			// stylesheet colour with alpha 200 gives 100.
			if (stylesheet.ForegroundColor.HasValue) _labelSettings.Foreground = _color = stylesheet.ForegroundColor.Value;
			if (stylesheet.BackgroundColor.HasValue) _labelSettings.Background = new SolidBrush(stylesheet.BackgroundColor.Value);
			if (stylesheet.Border != null) _labelSettings.Border = stylesheet.Border;
			if (stylesheet.cornerRadius.HasValue) _labelSettings.cornerRadius = stylesheet.cornerRadius.Value;
		}

		public Vector textSize {
			set => _textSize = value;
		}
	}
}
