/*
 * Describes an outbound link event: placement, source and target app codes, a string-to-string
 * query dictionary, campaign name, path and URL. Every property has only a setter with an empty
 * body, so each field stays null. The property names sourceJalrofenAppCode and
 * targetJalrofenAppCode pair with the fields _sourceAppCode and _targetAppCode.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using AppKit;
using ObjCRuntime;
using jalrofen.adto;

namespace jalrofen.adto
{
	public struct outbound_link_event
	{
		private string _placement;
		private string _sourceAppCode;
		private string _targetAppCode;
		private Dictionary<string,string> _query;
		private string _campaignName;
		private string _path;
		private string _url;
		public string placement { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string sourceJalrofenAppCode { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string targetJalrofenAppCode { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public Dictionary<string,string> query { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string campaignName { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string path { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string url { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	}
}
