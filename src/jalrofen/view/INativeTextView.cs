using jalrofen.drawing;

namespace jalrofen.view
{
	/// <summary>
	/// The native side of a PortableTextView: an editable text of several lines with a placeholder.
	/// </summary>
	interface INativeTextView : INativeView
	{
		/// <summary>
		/// The only member here that can be read back, since the user edits the text.
		/// </summary>
		string text { get; set; }
		color foreground { set; }
		Font font { set; }
		string placeholder { set; }
		color placeholderColor { set; }
		/// <summary>
		/// False leaves the text shown but not editable.
		/// </summary>
		bool editable { set; }

		// The names PortableTextView sets these by.
		color TextColor { set { foreground = value; } }
		Font Font { set { font = value; } }
		string Placeholder { set { placeholder = value; } }
		color PlaceholderColor { set { placeholderColor = value; } }
		bool Editable { set { editable = value; } }
	}
}
