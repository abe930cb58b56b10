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

			double calculate(double y) {
				double localPlasticNeutralAxis = y;

				//front slice
				double lcSlice(PathChord c) {
					double w = c.length;
					double distance = Math.Abs(
						c.getCentroid(ChordMode.BOTTOM) -
						localPlasticNeutralAxis
					);
					return w * distance;
				}
				double Afrnt = chords.Matching(c => c.center >= localPlasticNeutralAxis).Sum(lcSlice);

				//rear slice
				double lcSlice2(PathChord c) {
					double w = c.length;
					double distance = Math.Abs(
						c.getCentroid(ChordMode.TOP) -
						localPlasticNeutralAxis
					);
					return w * distance;
				}
				double Arear = chords.Matching(c => c.center < localPlasticNeutralAxis).Sum(lcSlice2);

				return Arear - Afrnt;
			}

			plasticNeutralAxis = calculate(0.0);

			if (Math.Abs(plasticNeutralAxis) < 0.00001)
				throw new ArithmeticException("Could not detect centroid, but did not crash either!");

			results.plastic_section_modulus_xx = Math.Abs(plasticNeutralAxis);
			results.plastic_neutral_axis_xx = 0;

			double min = chords.Matching(c => c.paths.Length > 0)
				.Min(c => c.center);
			double max = chords.Matching(c => c.paths.Length > 0)
				.Max(c => c.center);

			plasticNeutralAxis = Bisect.findRoot(
				f: calculate,
				rangeResolution: 0,
				functionResolution: 0.00000000001,
				xMin: min,
				xMax: max
			);
			results.plastic_neutral_axis_yy = plasticNeutralAxis.ApproachZero(absolute: false);

			{
				double cy = plasticNeutralAxis;
				double lcSlice(PathChord c) {
					double root = c.length / 2;
					double delta = c.getCentroid(ChordMode.TOP) - cy;
					return Math.Abs((root * root) / delta * delta);
				}
				double Aplastic = chords.Matching(c => c.center >= cy).Sum(lcSlice);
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

				centroid = ((Vector) max - min) / 2 + min;
			}

			PathChord[] chords = PathChordExtractor.generateChords(paths, chordMinimumLengthArea is double _Z ? _Z : 0.0);
			Matrix T = Matrix.createTransposition(-centroid.x, -centroid.y);
			{
				foreach (PathChord chord in chords) {
					Vector d = (T * new Vector(chord.top.x, chord.top.y)).heading;
					chord.translate(d);
				}
			}

			plastic_results results = calculatePathChords(chords);
			return results;
		}
	}
}
