namespace jalrofen
{
	/// <summary>Checks whose failure is a bug: they throw.</summary>
	internal static class assertions
	{
		/// <summary>The value; fails when there is none.</summary>
		public static T ensure<T>(T? value) where T : struct => value ?? jalrofen.util.assertions.Die<T>("ensure: no value");
	}
}
