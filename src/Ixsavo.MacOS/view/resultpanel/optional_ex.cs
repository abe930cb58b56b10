using System;

namespace ixsavo.base_type
{
	static class optional_ex
	{
		/// <summary>The value mapped by f, or null when there is none.</summary>
		public static U? Map<T, U>(this T? value, Func<T, U> f) where T : struct where U : struct => value is T v ? f(v) : null;
	}
}
