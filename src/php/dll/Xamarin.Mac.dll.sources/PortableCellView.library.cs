namespace jalrofen.view
{
	using System.Collections.Generic;
	using global::beamer.crosssection.info;
	using jalrofen.drawing;

	internal partial class PortableCellView
	{
		/// <summary>Shows a category of sections: its description, how many sections it holds, on the background given.</summary>
		public void receiveProps(List<ShapeInfo> rows, string category, color background, string description)
		{
			Text = description ?? category;
			DetailText = $"{rows.Count}";
			async(() => nativeView.backgroundColor = background);
		}
	}
}

namespace jalrofen.view
{
	using jalrofen.drawing;

	internal partial class PortableCellView
	{
		/// <summary>The row the cell shows.</summary>
		public new object model => base.model;

		/// <summary>Shows the row in the cell.</summary>
		public void setCell(object row) => setModel(row);

		/// <summary>Draws the cell as selected: the theme's selected background, the text in <paramref name="textColor"/>.</summary>
		public void setButtonViewStatesBySelection(jalrofen.core.config.theme theme, color textColor)
		{
			TextColor = textColor;
			async(() => nativeView.backgroundColor = theme.selected.background);
		}
	}
}
