namespace ixsavo.view.design.editor
{
	/// <summary>A design screen's model whose edits go through an undo history (the toolbar's undo and redo buttons follow it).</summary>
	interface IModelWithUndo
	{
	}
}
