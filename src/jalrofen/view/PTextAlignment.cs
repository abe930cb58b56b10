namespace jalrofen.view
{
	/// <summary>
	/// Where a text lines up in its view.
	/// </summary>
	enum PTextAlignment
	{
		/// <summary>
		/// The first member, so it is the enum's default value (0).
		/// </summary>
		left,
		center,
		right,
	}
}
