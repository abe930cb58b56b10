using jalrofen.drawing;

namespace ixsavo.view.beam {
	internal abstract partial class BindableLabelController {
		/// <summary>Draws the label where it is laid out (unless hidden), showing its value in its units in the colour.</summary>
		public void draw(IGraphics g, color color) {
			if (!isCommitted || hidden)
				return;
			label.nextState.labelRenderInfo.text = displayValue + " " + displayUnits;
			label.nextState.labelRenderInfo.color = color;
			label.layoutText (null);
			label.draw (g);
		}
	}
}
