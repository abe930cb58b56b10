/*
 * Class with three nullable long fields n, m and x, exposed only through setters with empty
 * bodies, so all three stay null after construction and after any assignment.
 */
using System.Runtime.CompilerServices;
using AppKit;
using ObjCRuntime;

namespace jalrofen.adto
{
	public class nr
	{
		private long? _n;
		private long? _m;
		private long? _x;
		public long? n { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public long? m { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public long? x { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public nr()
		{
		}
	}
}
