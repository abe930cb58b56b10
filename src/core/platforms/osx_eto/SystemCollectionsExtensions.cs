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
			// The action runs once per item, in enumeration order. A null list throws.
			foreach (var item in list)
				action(item);
		}

		/// <summary>
		/// Each item passed through a function
		/// </summary>
		internal static IEnumerable<TResult> Map<TSource, TResult>
			(this IEnumerable<TSource> list, Func<TSource, TResult> f)
		{
			// Lazy: f runs only as items are read, and again on every fresh enumeration. A null
			// list throws on the first read, not at the call.
			foreach (var item in list)
				yield return f(item);
		}

		/// <summary>
		/// Extension runtime version of foreach with idx
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void forEach<TSource>
			(this IEnumerable<TSource> list, Action<TSource, int> action)
		{
			// Indexes start at 0 on each call.
			var idx = 0;
			foreach (var item in list)
				action(item, idx++);
		}

		/// <summary>
		/// Extension runtime version of Nullable foreach
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void forEach<TSource>
			(this Nullable<TSource> src, Action<TSource> action)
			where TSource : struct
		{
			// With no value the action is never called.
			if (src.HasValue)
				action(src.Value);
		}
	}
}
