namespace jalrofen.view.controls
{
	/// <summary>Where a card's text sits across its field (stylesheet.text_align).</summary>
	enum Alignment
	{
		Left,
		Center,
		Right
	}
}
