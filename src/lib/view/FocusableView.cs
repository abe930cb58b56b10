namespace jalrofen.view
{
	/// <summary>
	/// A view that takes the user's focus (a selection, an edit in progress) and gives it up
	/// when another view takes it.
	/// </summary>
	internal interface FocusableView
	{
		void triggerClearInteractionConditionally(FocusableView excludedView);

		/// <summary>Gives up the focus (clears the interaction, excluding no view).</summary>
		void clearFocus() => triggerClearInteractionConditionally(null);
	}
}
