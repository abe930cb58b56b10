namespace jalrofen.core.config
{
	/// <summary>A size, as a fraction of a reference height (see theme.apply2).</summary>
	readonly struct dimension
	{
		public readonly double value;
		public dimension(double value) { this.value = value; }
		public static implicit operator dimension(float value) => new dimension(value);
		public static dimension operator *(dimension d, float f) => new dimension(d.value * f);
		public static dimension operator /(dimension d, double f) => new dimension(d.value / f);
		/// <summary>The given fraction of a height that is itself the given fraction of the reference.</summary>
		public static dimension derivePercentageFromHeightOf(float percentage, float height) => new dimension(percentage * height);
	}
}
