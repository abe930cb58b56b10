namespace jalrofen.util
{
	internal static partial class assertions
	{
		/// <summary>The value; fails when there is none.</summary>
		public static T ensure<T>(T? value) where T : struct => value ?? Die<T>("ensure: no value");
	}
}
