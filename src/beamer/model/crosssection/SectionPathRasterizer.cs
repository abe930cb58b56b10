using System;
using System.Linq;
using System.Runtime.CompilerServices;

using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.vectors;

using beamer.model.render;

using UI.Controller;
using UI.Controller.Core;
using UI.Models.Rendering;
using UI.Widgets;

using static System.Math;

namespace beamer.crosssection {
	/// <summary>
	///       Rasterizes a <see cref="ShapeModel"/>s closed path points, and returns the point data.
	/// </summary>
	internal static class SectionPathRasterizer {
		/// <returns>
		///       an array of closed paths,
		/// </returns>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		internal static rasterized_path[] rasterize(ShapeModel shape, string background_color, RasterQuality precision) {
			// Moves the shape's bounds centre to the origin.
			Matrix T =
				Matrix.createTransposition(new Vector(point.origin) - shape.bounds.center);
			rasterized_path[] rasterized_shape_paths = shape
				.behind()
				.Select (p => {
					// Transforms act on the result of copy(), not on the path held by the shape.
					p = p.copy();

					// transpose to origin
					{
						p.transformBounded(T, p.bounds.center - shape.bounds.center);
						// Mirrors y with a scale of (1, -1) after the move to the origin.
						p.transformBounded(Matrix.createScale(1, -1));
					}

					return p;
				})
				.Select(p => p.rasterize (background_color, precision))
				.Select(p => {
					// convert to floating point
					rasterized_path limited_precision_path = p.scattered (t => new point (t.x.toDouble (), t.y.toDouble ()));

					return limited_precision_path;
				}).ToArray();

			return rasterized_shape_paths;
		}
	}
}
