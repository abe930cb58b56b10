/*
 * Holds a round button's mode and text.
 */
namespace jalrofen.view
{
	class RoundButtonUISettings
	{
		public RoundButtonUIMode mode;
		public string text;
	}
}
