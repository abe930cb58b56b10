namespace jalrofen.core.config
{
	/// <summary>A size kept as a ratio to the control's height.</summary>
	readonly struct ratioDimension
	{
		public readonly double ratio;
		ratioDimension(double ratio) { this.ratio = ratio; }
		public static ratioDimension derive(dimension d) => new ratioDimension(d.value);
	}
}
