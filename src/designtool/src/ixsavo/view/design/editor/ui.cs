namespace jalrofen.Tweak
{
	/// <summary>The spaces between the design screen's groups of views.</summary>
	internal static class ui
	{
		public const double mediumSpacerHeight = 16, largeSpacerHeight = 32, largeSpacerWidth = 32, maxSpacerWidth = 64;
	}
}
