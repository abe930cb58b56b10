namespace ixsavo.view.design.editor
{
	/// <summary>The diagrams' reading of optional values.</summary>
	static class diagram_value_extensions
	{
		/// <summary>Whether a limit check's ratio fails (over 1); none without a ratio.</summary>
		public static bool? nullable(this double? ratio) => ratio is double r ? r > 1 : (bool?)null;

		/// <summary>The value held (the caller has checked that there is one).</summary>
		public static T some<T>(this T? value) where T : struct => value ?? throw new System.InvalidOperationException("some(): no value");
	}
}
