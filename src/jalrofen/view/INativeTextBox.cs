using jalrofen.drawing;

namespace jalrofen.view
{
	/// <summary>
	/// The native side of a PortableTextBox: a one-line editable text with a placeholder.
	/// </summary>
	interface INativeTextBox : INativeView
	{
		/// <summary>
		/// Write-only: the box's text cannot be read back through this interface.
		/// </summary>
		string text { set; }
		color foreground { set; }
		Font font { set; }
		string placeholder { set; }
		color placeholderColor { set; }

		// The names PortableTextBox sets these by.
		color TextColor { set { foreground = value; } }
		Font Font { set { font = value; } }
		string Placeholder { set { placeholder = value; } }
		color PlaceholderColor { set { placeholderColor = value; } }
	}
}
