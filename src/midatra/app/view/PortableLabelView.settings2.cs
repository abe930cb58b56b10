using jalrofen.config;
using jalrofen.drawing;

namespace jalrofen.view
{
	// The label's text style and its content shown in that style (the settings screen's labels).
	partial class PortableLabelView
	{
		public text_style stylesheet;

		/// <summary>Shows the text in the label's style, once the label has its native view.</summary>
		public string textContent
		{
			set
			{
				var style = stylesheet;
				foreachNativeView(auguments, (_, __) =>
				{
					if (style.size > 0)
					{
						Font = new Font(style.font, style.size);
						TextColor = style.color;
						TextAlignment = style.alignment == anchor.LEFT_TOP ? PTextAlignment.left : PTextAlignment.center;
					}
					Text = value;
				});
			}
		}
	}
}
