/*
 * Declares the analytics contract the app logs through: a start-up call, logging of named events
 * and a read-only endpoint string.
 */
using jalrofen.core.foundation;
using jalrofen.foundation;
using jalrofen.view;
using jalrofen.drawing;
using jalrofen.app;
using System.Runtime.CompilerServices;

namespace jalrofen.core.app
{
	// feedback

	interface ThirdPartyAnalytics
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		void init();

		[MethodImpl(MethodImplOptions.NoInlining)]
		void logEvent(string eventName);

		string endpoint { [MethodImpl(MethodImplOptions.NoInlining)] get; }
	}
}
