using jalrofen.drawing;

namespace ixsavo.view.design.shapeeditor
{
	partial class CrossSectionEditView
	{
		/// <summary>The view's own area, from its origin.</summary>
		new rectangle bounds => new rectangle(0, 0, frame.width, frame.height);
	}
}
