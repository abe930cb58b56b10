namespace jalrofen.view
{
	/// <summary>Space kept inside an edge of a view, side by side (as a list keeps it around its rows).</summary>
	struct Thickness
	{
		/// <summary>
		/// default(Thickness) keeps no space on any side.
		/// </summary>
		public double Left, Top, Right, Bottom;

		/// <summary>
		/// Thickness(8) is the same as Thickness(8, 8, 8, 8).
		/// </summary>
		public Thickness(double uniform) : this(uniform, uniform, uniform, uniform) { }

		public Thickness(double left, double top, double right, double bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}
	}
}
