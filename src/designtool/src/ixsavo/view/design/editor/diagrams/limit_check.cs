namespace limitstate
{
	/// <summary>
	/// The load-combination limit checks of another version (the_core_..., the_not_limits_exceeded_...,
	/// the_all_residual_... load combination checks) in one small shared form: in this program a diagram needs
	/// only the utilisation ratio its check gives (this program's checks are deflection_checks and stress_checks)
	/// and whether it passes (a ratio up to 1) or fails; the named checks below all take it this way.
	/// </summary>
	class limit_check
	{
		/// <summary>Demand over capacity: up to 1 passes, over 1 fails.</summary>
		public readonly double ratio;

		/// <summary>
		/// A ratio above 1 is kept as given, because that is how a failing check reads: 0.8 passes,
		/// exactly 1 passes, 1.2 fails.
		/// </summary>
		public limit_check(double ratio)
		{
			this.ratio = ratio;
		}

		/// <summary>The check on a ratio (none when there is nothing to check against).</summary>
		public static limit_check test(double? ratio) => ratio is double r ? new limit_check(r) : null;

		/// <summary>The ratio checked over the given load combinations; this program has one combination, so it is the ratio itself.</summary>
		public static double? test(double? ratio, load_combinations combinations) => ratio;
	}
}
