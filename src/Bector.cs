using System.Runtime.CompilerServices;

namespace jalrofen.vectors
{
	class Bector : AbstractVector<bool>
	{
		public bool Any { [MethodImpl(MethodImplOptions.NoInlining)] get; }
		public bool All { [MethodImpl(MethodImplOptions.NoInlining)] get; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected Bector() { }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Bector(Bector v) { }
	}
}
