/*
 * Boolean vector whose public constructors clone the source array, so later changes to the
 * argument or source vector do not reach the new vector.
 */
using System.Linq;
using System.Runtime.CompilerServices;

namespace jalrofen.vectors
{
	class Bector : AbstractVector<bool>
	{
		/// <summary>
		/// On an empty vector Any is false and All is true, as LINQ defines them.
		/// </summary>
		public bool Any { [MethodImpl(MethodImplOptions.NoInlining)] get => values.Any(v => v); }
		public bool All { [MethodImpl(MethodImplOptions.NoInlining)] get => values.All(v => v); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected Bector() { }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Bector(Bector v) { values = (bool[])v.values.Clone(); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Bector(params bool[] v) { values = (bool[])v.Clone(); }
	}
}
