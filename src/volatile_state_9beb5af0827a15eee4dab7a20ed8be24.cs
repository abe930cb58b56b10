using System.Runtime.CompilerServices;
using AppKit;
using ObjCRuntime;
using jalrofen.adto;

namespace jalrofen.adto
{
	/// <summary>
	/// Holds a JSON string and its compressed form; both properties have only empty setters, so
	/// both fields stay null.
	/// </summary>
	public struct volatile_state
	{
		private string _compressedJson;
		private string _json;
		public string compressedJson { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string json { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	}
}
