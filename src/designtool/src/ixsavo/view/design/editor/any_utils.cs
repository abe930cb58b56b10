namespace jalrofen.util
{
	internal static class any_utils
	{
		/// <summary>A value as text for a message ("null" for none).</summary>
		public static string toString(object value) => value?.ToString() ?? "null";
	}
}
