using jalrofen.vectors;

namespace beamer.common.render {
	internal struct label_render_info {
		private string _text;
		private Vector _location;
		private label_settings _labelSettings;
		private Vector _textSize;

		public string text {
			set => _text = value;
		}

		public Vector location {
			set => _location = value;
		}

		public label_settings labelSettings {
			set => _labelSettings = value;
		}

		public Vector textSize {
			set => _textSize = value;
		}
	}
}
