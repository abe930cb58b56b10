using System;

namespace beamer.math.integration {
	/// <summary>
	///       Finds a root of a function by bisection.
	/// </summary>
	internal static class Bisect {
		/// <summary>
		///       Returns x in [xMin, xMax] where f changes sign: it halves the bracket until it is narrower than
		///       <paramref name="rangeResolution"/> or |f(x)| is within <paramref name="functionResolution"/> (at most 200 halvings).
		/// </summary>
		public static double findRoot(Func<double, double> f, double rangeResolution, double functionResolution, double xMin, double xMax) {
			double fMin = f(xMin), fMax = f(xMax);
			if (Math.Abs(fMin) <= functionResolution)
				return xMin;
			if (Math.Abs(fMax) <= functionResolution)
				return xMax;
			if (Math.Sign(fMin) == Math.Sign(fMax))
				throw new ArithmeticException($"f does not change sign between {xMin} and {xMax}");

			double x = (xMin + xMax) / 2;
			for (int i = 0; i < 200 && xMax - xMin > rangeResolution; i++) {
				x = (xMin + xMax) / 2;
				double fx = f(x);
				if (Math.Abs(fx) <= functionResolution)
					break;
				if (Math.Sign(fx) == Math.Sign(fMin)) {
					xMin = x;
					fMin = fx;
				} else {
					xMax = x;
				}
			}
			return x;
		}
	}
}
