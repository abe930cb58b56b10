using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;

namespace jalrofen.util.collections
{
	/// <summary>
	/// Standard Extensions
	/// </summary>
	static class SystemCollectionsExtensions
	{
		/// <summary>
		/// Extension runtime version of foreach
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void forEach<TSource>
			(this IEnumerable<TSource> list, Action<TSource> action)
		{
		}

		/// <summary>
		/// Extension runtime version of foreach with idx
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void forEach<TSource>
			(this IEnumerable<TSource> list, Action<TSource, int> action)
		{
		}

		/// <summary>
		/// Extension runtime version of Nullable foreach
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void forEach<TSource>
			(this Nullable<TSource> src, Action<TSource> action)
			where TSource : struct
		{
		}
	}
}
