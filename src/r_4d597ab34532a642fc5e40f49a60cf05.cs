using System.Runtime.CompilerServices;
using AppKit;
using ObjCRuntime;
using jalrofen.adto;

namespace jalrofen.adto
{
	/// <summary>
	/// Struct with a single reason string, settable only through an empty setter, so it stays null.
	/// </summary>
	public struct r
	{
		private string _reason;
		public string reason { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	}
}
