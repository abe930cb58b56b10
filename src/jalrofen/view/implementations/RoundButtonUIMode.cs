namespace jalrofen.view
{
	/// <summary>How a round button is drawn: secondary buttons show their text on the view's own background.</summary>
	enum RoundButtonUIMode { secondary }
}
