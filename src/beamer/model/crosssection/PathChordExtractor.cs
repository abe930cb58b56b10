using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using jalrofen.drawing;

using beamer.model.render;

using UI.Controller;
using UI.Controller.Core;
using UI.Models.Rendering;
using UI.Widgets;

namespace beamer.crosssection {
	/// <summary>
	///       Calculates mid line chords from a vertically scanned rasterized path.
	/// </summary>
	internal static class PathChordExtractor {
		/// <example>
		///       public double averagedWidth = generateChords(paths, &lt;...&gt;).averageLength;
		/// </example>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		internal static PathChord[] generateChords(rasterized_path[] chordPaths, double chordMinimumArea = 0) {
			List<PathChord> __chordSet = new List<PathChord>();
			// Rows from all paths are pooled, so chords from the outline and from holes come out
			// in one list.
			foreach (point[] unsortedRow in chordPaths.SelectMany(rp => rp.rows)) {
				if (unsortedRow.Length == 0)
					continue;

				//sort row
				point[] row = unsortedRow.OrderBy(p => p.x).ToArray();

				//generate chords from sorted row
				{
					// With an odd number of crossings, B = 1 skips the leftmost point. Five points
					// then pair as (1,2) and (3,4).
					int A = row.Length / 2, B = row.Length % 2;
					for (int i = 0; i < A; i++) {
						// Points pair up left to right in sorted order. The chord takes its y from
						// the left point.
						double x0 = row[B + i * 2].x,
							x1 = row[B + i * 2 + 1].x,
							y = row[B + i * 2].y;

						PathChord __in = new PathChord(y, x0, x1);

						// Chords shorter than the minimum are dropped. The default of 0 keeps
						// every chord, even zero-length ones.
						if (__in.length >= chordMinimumArea)
							__chordSet.Add(__in);
					}
				}
			}

			return __chordSet.ToArray();
		}
	}
}
