namespace jalrofen.view
{
	/// <summary>
	/// Keys that type no character, as a portable view receives them.
	/// </summary>
	internal enum SpecialKey
	{
		enter,
		escape,
		tab,
		backspace,
		delete,
		up,
		down,
		left,
		right,
	}
}
