using System.Runtime.CompilerServices;
using System.Linq;
using jalrofen.drawing;

namespace beamer.crosssection {
	/// <summary>
	///       This class calculates the stress coefficients used to find the internal stress on a cross section through the application
	///       of a force of moment.
	/// </summary>
	internal static class InternalStressProfileMultipliers {
		/// <summary>
		///       The multipliers of a section given by closed paths (the outline, then its holes), turned
		///       <paramref name="degreesClockwise"/>, scanned in 8 × <paramref name="precision"/> rows: at the bottom and top fibres
		///       and in the middle of each row (its width t the chords across it, Q the first moment of the area above).
		/// </summary>
		internal static stress_profile_multipliers calculate(point[][] paths, int degreesClockwise = 0, RasterQuality precision = RasterQuality.fast_calculation) {
			// For example, a precision whose value is 4 gives 32 rows.
			int rows = 8 * (int) precision;
			paths = ShapePropertiesCalculator.rotate(paths, degreesClockwise);
			var props = ShapePropertiesCalculator.calculate(paths);
			double I = props.total.Ix, c = props.area_props.centerOfMassInAbsoluteCoordinates.y;
			double y0 = props.total.boundingRectangle.Y, dy = props.total.boundingRectangle.Height / rows;
			var width = new double[rows];
			foreach (var chord in PathChordExtractor.generateChords(ShapePropertiesCalculator.scanRows(paths, rows)))
				width[System.Math.Clamp((int) ((chord.y - y0) / dy), 0, rows - 1)] += chord.length;
			// Index 0 is the bottom fibre and index rows+1 is the top fibre. Indices 1 to rows are
			// the row middles.
			var heights = new double[rows + 2];
			var shear = new double[rows + 2];
			heights[0] = y0 - c;
			heights[rows + 1] = y0 + rows * dy - c;
			double above = 0; // the first moment of the rows above the current one
			// Walks from the top down, so `above` holds only the first moment of the rows already
			// passed.
			for (int k = rows - 1; k >= 0; k--) {
				double mid = y0 + (k + 0.5) * dy - c;
				heights[k + 1] = mid;
				// Q adds the upper half of the current row, with area t·dy/2 at mid+dy/4. A row
				// with zero width gets 0 to avoid dividing by zero.
				shear[k + 1] = width[k] > 0 ? (above + width[k] * dy / 2 * (mid + dy / 4)) / (I * width[k]) : 0;
				above += width[k] * dy * mid;
			}
			// The bending multiplier is -h/I. For example, h = 2 and I = 8 give -0.25, which is
			// negative above the centroid.
			return new stress_profile_multipliers(heights, heights.Select(h => -h / I).ToArray(), shear);
		}
	}
}
