using System;
using System.Linq;
using System.Runtime.CompilerServices;

using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.vectors;

using beamer.math.integration;
using beamer.model.render;

using UI.Controller;
using UI.Controller.Core;
using UI.Models.Rendering;
using UI.Widgets;

namespace beamer.crosssection {
	/// <summary>
	///       Calculates between plastic section modulus and neutral axis for x and y axis of a part.
	/// </summary>
	internal static class PlasticSectionModulusCalculator {
		private const int BISECT_ITERATIONS = 20;

		/// <summary>
		///       Calculates plastic section modulus and neutral axis of supplied PathChords.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		internal static plastic_results calculatePathChords(PathChord[] chords) {
			plastic_results results = new plastic_results();

			//warn user on duplicate chords (this could be erroneous data, so case by case)
			{
				int iinDuplicateChords = chords.Length;
				// Duplicates are counted by PathChord equality and only logged. They stay in the
				// sums below.
				PathChord[] duplicateChords = chords.Distinct().ToArray();

				if (iinDuplicateChords != duplicateChords.Length)
					Console.WriteLine($"There are chord duplicates (is {iinDuplicateChords} chords, want {duplicateChords.Length} chords)");
			}

			/*
			The plastic_section_modulus_xx is applicable to neutral axis xx and axis balance yy
			The plastic_section_modulus_yy is applicable to neutral axis yy and axis balance xx
			*/

			/*
			 * Neutral Axis XX and Axis Balance YY.
			 */
			double plasticNeutralAxis;

			// area above the axis minus area below it: 0 at the plastic neutral axis
			double calculate(double y) {
				double localPlasticNeutralAxis = y;

				//front slice
				double lcSlice(PathChord c) {
					return c.areaAbove(localPlasticNeutralAxis);
				}
				// Only chords whose top reaches above the axis add area above it. Likewise, only
				// chords whose bottom is below it add area below.
				double Afrnt = chords.Matching(c => c.getCentroid(ChordMode.TOP) > localPlasticNeutralAxis).Sum(lcSlice);

				//rear slice
				double lcSlice2(PathChord c) {
					return c.areaBelow(localPlasticNeutralAxis);
				}
				double Arear = chords.Matching(c => c.getCentroid(ChordMode.BOTTOM) < localPlasticNeutralAxis).Sum(lcSlice2);

				return Afrnt - Arear;
			}

			// Min and Max throw InvalidOperationException when no chord has paths.
			double min = chords.Matching(c => c.paths.Length > 0)
				.Min(c => c.getCentroid(ChordMode.BOTTOM));
			double max = chords.Matching(c => c.paths.Length > 0)
				.Max(c => c.getCentroid(ChordMode.TOP));

			// The search runs between the lowest chord bottom and the highest chord top. The
			// tolerance scales with the total area: 1e-11 × 200 = 2e-9.
			plasticNeutralAxis = Bisect.findRoot(
				f: calculate,
				rangeResolution: 0,
				functionResolution: 0.00000000001 * chords.Sum(c => c.area),
				xMin: min,
				xMax: max
			);

			// A NaN root throws rather than giving NaN moduli.
			if (double.IsNaN(plasticNeutralAxis))
				throw new ArithmeticException("Could not detect centroid, but did not crash either!");

			results.plastic_neutral_axis_xx = plasticNeutralAxis.ApproachZero(absolute: false);
			results.plastic_section_modulus_xx = chords.Sum(c => c.firstMomentAboutY(plasticNeutralAxis));

			// area right of a vertical axis minus area left of it: 0 at the plastic neutral axis yy
			double calculateYY(double x) => chords.Sum(c => c.areaRight(x) - c.areaLeft(x));

			{
				// The yy search spans the leftmost chord start to the rightmost chord end.
				double cy = Bisect.findRoot(
					f: calculateYY,
					rangeResolution: 0,
					functionResolution: 0.00000000001 * chords.Sum(c => c.area),
					xMin: chords.Min(c => c.x0),
					xMax: chords.Max(c => c.x1)
				);
				results.plastic_neutral_axis_yy = cy.ApproachZero(absolute: false);
				double lcSlice(PathChord c) {
					return c.firstMomentAboutX(cy);
				}
				double Aplastic = chords.Sum(lcSlice);
				// Taken as an absolute value so the yy modulus is positive whichever sign the
				// moments sum to.
				results.plastic_section_modulus_yy = Math.Abs(Aplastic);
			}

			return results;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		internal static plastic_results calculate(rasterized_path[] paths, int scanning_rows, double? chordMinimumLengthArea = null) {
			Vector centroid;
			{
				point[] points = paths.Merge(p => p.points);

				double x0 = points.Min(p => p.x), y0 = points.Min(p => p.y),
					x1 = points.Max(p => p.x), y1 = points.Max(p => p.y);

				point min = new point(x0, y0);
				point max = new point(x1, y1);

				// This is the bounding-box centre, not the area centroid. For example, x from 0 to
				// 10 gives 5.
				centroid = ((Vector) max - (Vector) min) / 2 + (Vector) min;
			}

			// A null minimum becomes 0, which keeps every chord.
			PathChord[] chords = PathChordExtractor.generateChords(paths, chordMinimumLengthArea is double _Z ? _Z : 0.0);
			// each chord is one scanned row of the section's height
			double rowHeight = (paths.Merge(p => p.points).Max(p => p.y) - paths.Merge(p => p.points).Min(p => p.y)) / scanning_rows;
			foreach (PathChord chord in chords)
				chord.height = rowHeight;
			// Translation by minus the box centre. The same offset is applied to every chord.
			Matrix T = Matrix.createTransposition(-centroid.x, -centroid.y);
			{
				foreach (PathChord chord in chords) {
					// d is the difference between transformed and original points, so each chord
					// is shifted, not replaced.
					Vector d = T * new Vector(chord.top.x, chord.top.y) - new Vector(chord.top.x, chord.top.y);
					chord.translate(d);
				}
			}

			plastic_results results = calculatePathChords(chords);
			return results;
		}
	}
}
