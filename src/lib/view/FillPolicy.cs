namespace jalrofen.view
{
	/// <summary>How a view fills its parent's width.</summary>
	internal enum FillPolicy
	{
		WRAP_CONTENT,
		MATCH_PARENT
	}
}
