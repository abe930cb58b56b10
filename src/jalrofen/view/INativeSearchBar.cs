using jalrofen.drawing;

namespace jalrofen.view
{
	/// <summary>
	/// The native side of a search field.
	/// </summary>
	interface INativeSearchBar : INativeView
	{
		void setForegroundColor(color color);
		void setPlaceholderColor(color color);
		void setPlaceholderText(string text);
		/// <summary>
		/// The field's text; the placeholder shows while it is empty.
		/// </summary>
		void setText(string text);
	}
}
