/*
 * Generic base for vectors of value-type elements kept in one public array, which every accessor
 * reads or writes directly, so a subclass only needs to assign values. Length treats a null array
 * as empty, while First, Last, X, Y, Z and the indexer throw when the array is too short for the
 * index they use. The field and the derived views carry JsonIgnore, so Newtonsoft.Json sees the
 * elements once, through Values.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace jalrofen.vectors
{
	abstract class AbstractVector<T> : IVector where T : struct
	{
		[JsonIgnore]
		public T[] values;
		/// <summary>
		/// The setter stores the given array reference as it is, so the caller and this vector then
		/// share the same elements.
		/// </summary>
		public T[] Values { [MethodImpl(MethodImplOptions.NoInlining)] get => values; [MethodImpl(MethodImplOptions.NoInlining)] set { values = value; } }
		[JsonIgnore]
		public int Length { [MethodImpl(MethodImplOptions.NoInlining)] get => values == null ? 0 : values.Length; }
		[JsonIgnore]
		public T First { [MethodImpl(MethodImplOptions.NoInlining)] get => values[0]; [MethodImpl(MethodImplOptions.NoInlining)] set { values[0] = value; } }
		[JsonIgnore]
		public T Last { [MethodImpl(MethodImplOptions.NoInlining)] get => values[values.Length - 1]; [MethodImpl(MethodImplOptions.NoInlining)] set { values[values.Length - 1] = value; } }
		[JsonIgnore]
		public T Single { [MethodImpl(MethodImplOptions.NoInlining)] get => values.Single(); [MethodImpl(MethodImplOptions.NoInlining)] set { values = new[] { value }; } }
		[JsonIgnore]
		public T X { [MethodImpl(MethodImplOptions.NoInlining)] get => values[0]; [MethodImpl(MethodImplOptions.NoInlining)] set { values[0] = value; } }
		[JsonIgnore]
		public T Y { [MethodImpl(MethodImplOptions.NoInlining)] get => values[1]; [MethodImpl(MethodImplOptions.NoInlining)] set { values[1] = value; } }
		[JsonIgnore]
		public T Z { [MethodImpl(MethodImplOptions.NoInlining)] get => values[2]; [MethodImpl(MethodImplOptions.NoInlining)] set { values[2] = value; } }
		[JsonIgnore]
		public T this[int i] { [MethodImpl(MethodImplOptions.NoInlining)] get => values[i]; [MethodImpl(MethodImplOptions.NoInlining)] set { values[i] = value; } }
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected AbstractVector() { values = new T[0]; }
	}
}
