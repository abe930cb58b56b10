using jalrofen.drawing;

namespace jalrofen.view
{
	/// <summary>
	/// The native side of a label: one text, not editable.
	/// </summary>
	interface INativeLabel : INativeView
	{
		void setText(string text);
		void setTextColor(color color);
		void setFont(Font font);
		void setTextAlignment(PTextAlignment alignment);
		/// <summary>
		/// True lets the font shrink so the text fits the width.
		/// </summary>
		void setAdjustsFontSizeToFitWidth(bool adjusts);
	}
}
