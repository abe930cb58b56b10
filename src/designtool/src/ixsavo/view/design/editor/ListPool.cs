using System.Collections.Concurrent;
using System.Collections.Generic;

namespace jalrofen.view.util
{
	/// <summary>Lists lent out and given back emptied, to be lent again.</summary>
	internal static class ListPool<T>
	{
		static readonly ConcurrentBag<List<T>> lists = new ConcurrentBag<List<T>>();

		public static List<T> rent() => lists.TryTake(out var list) ? list : new List<T>();

		public static void release(List<T> list)
		{
			list.Clear();
			lists.Add(list);
		}

		/// <summary>The same pool, reached as an instance.</summary>
		public static readonly pool shared = new pool();

		internal sealed class pool
		{
			public List<T> rent() => ListPool<T>.rent();

			public void release(List<T> list) => ListPool<T>.release(list);
		}
	}
}
