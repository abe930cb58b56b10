/*
 * Holds the single process-wide IUIFramework, a CoreGraphicsUIFramework created once when the type
 * initialises.
 */
using jalrofen.app;

namespace jalrofen.view
{
	class UIFramework
	{
		public static IUIFramework Current { get; } = new CoreGraphicsUIFramework ();
		
	}
}
