using System;
using System.Runtime.CompilerServices;
using jalrofen.services;

namespace jalrofen.core.app
{
	/// <summary>
	/// The analytics service the Mac app reports to; its address is the IXSAVO_ANALYTICS_ENDPOINT setting (none: nothing is sent).
	/// </summary>
	class OsxThirdPartyAnalytics : ThirdPartyAnalytics
	{
		public string endpoint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void init()
		{
			endpoint = Environment.GetEnvironmentVariable("IXSAVO_ANALYTICS_ENDPOINT");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void logEvent(string eventName)
		{
		}
	}
}
