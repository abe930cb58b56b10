using System;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace jalrofen.vectors
{
	abstract class AbstractVector<T> : IVector where T : struct
	{
		[JsonIgnore]
		public T[] values;
		public T[] Values { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		[JsonIgnore]
		public int Length { [MethodImpl(MethodImplOptions.NoInlining)] get; }
		[JsonIgnore]
		public T First { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		[JsonIgnore]
		public T Last { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		[JsonIgnore]
		public T Single { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		[JsonIgnore]
		public T X { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		[JsonIgnore]
		public T Y { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		[JsonIgnore]
		public T Z { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		[JsonIgnore]
		public T this[int i] { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected AbstractVector() { }
	}
}
