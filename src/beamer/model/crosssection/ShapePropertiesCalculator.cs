using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using jalrofen.drawing;
using jalrofen.numerics;

using beamer.model.calculation;
using beamer.model.parser;
using beamer.model.render;
using jalrofen.vectors;

using UI.Controller;
using UI.Controller.Core;
using UI.Models.Rendering;
using UI.Widgets;

namespace beamer.crosssection {
	internal static class ShapePropertiesCalculator {
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private static void assertClosedPath(point[] path) {
			// Rejects consecutive repeated points. The last-to-first pair is not checked, and
			// empty or single-point paths pass.
			bool borkenPath = false;
			for (int i = 0; i < path.Length - 1; i++)
				borkenPath |= path[i] == path[i + 1];

			if (borkenPath)
				throw new ArgumentException("Input path is broken!");
		}

		/// <summary>
		///       Rotates closed paths clockwise by a multiple of 90 degrees about the origin (y up).
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		internal static point[][] rotate(point[][] paths, int degreesClockwise) {
			// Normalises any angle to 0–3 quarter turns. For example, -90 gives 3 and 450 gives 1.
			// A non-multiple such as 100 truncates to 1.
			int quarterTurns = ((degreesClockwise / 90) % 4 + 4) % 4;
			point turn(point p) {
				for (int i = 0; i < quarterTurns; i++)
					p = new point(p.y, -p.x);
				return p;
			}
			// Returns new arrays, and the input paths are left unchanged.
			return paths.Select(path => path.Select(turn).ToArray()).ToArray();
		}

		/// <summary>
		///       Area, centroid and perimeter of a section made of closed paths: the first path is the outline, the
		///       others are holes in it (either winding).
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		internal static first_and_second_order_props firstAndSecondOrder(point[][] paths) {
			double A = 0, Qx = 0, Qy = 0, perimeter = 0;
			for (int k = 0; k < paths.Length; k++) {
				point[] path = paths[k];
				assertClosedPath(path);
				double a = 0, qx = 0, qy = 0;
				for (int i = 0; i < path.Length; i++) {
					// The index wraps from the last point to the first, so a closing point must
					// not be required.
					point p = path[i], q = path[(i + 1) % path.Length];
					// Shoelace term. A counter-clockwise unit square gives a = 1.
					double cross = p.x * q.y - q.x * p.y;
					a += cross / 2;
					qy += (p.x + q.x) * cross / 6;
					qx += (p.y + q.y) * cross / 6;
					// Hole edges are added too, so this is the total perimeter including holes.
					perimeter += Math.Sqrt((q.x - p.x) * (q.x - p.x) + (q.y - p.y) * (q.y - p.y));
				}
				// The outline counts positive and holes count negative, whatever their winding.
				double sign = pathSign(k, a);
				A += sign * a;
				Qx += sign * qx;
				Qy += sign * qy;
			}

			first_and_second_order_props props = new first_and_second_order_props();
			props.area = A;
			// A zero area puts the centroid at the origin rather than NaN.
			props.centerOfMass = A != 0 ? new Vector(Qy / A, Qx / A) : new Vector(0.0, 0.0);
			props.perimeter = perimeter;
			return props;
		}

		/// <summary>
		///       Second moments of area of the closed paths about the horizontal (Ix) and vertical (Iy) axes through
		///       <paramref name="centroid"/>.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		internal static fourth_order_props secondMoments(point[][] paths, Vector centroid) {
			double Ix = 0, Iy = 0;
			for (int k = 0; k < paths.Length; k++) {
				point[] path = paths[k];
				double a = 0, ix = 0, iy = 0;
				for (int i = 0; i < path.Length; i++) {
					// Points are shifted by the centroid first, so Ix and Iy are about axes
					// through it.
					double px = path[i].x - centroid.x, py = path[i].y - centroid.y;
					point n = path[(i + 1) % path.Length];
					double qx = n.x - centroid.x, qy = n.y - centroid.y;
					double cross = px * qy - qx * py;
					a += cross / 2;
					ix += (py * py + py * qy + qy * qy) * cross / 12;
					iy += (px * px + px * qx + qx * qx) * cross / 12;
				}
				double sign = pathSign(k, a);
				Ix += sign * ix;
				Iy += sign * iy;
			}

			fourth_order_props props = new fourth_order_props();
			props.Ix = Ix;
			props.Iy = Iy;
			return props;
		}

		/// <summary>
		///       Section properties of a section given by closed paths (the outline, then its holes), turned
		///       <paramref name="degreesClockwise"/>: area, centroid, perimeter, Ix, Iy, extreme fibre distances,
		///       elastic section moduli and radii of gyration.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		internal static computed_shape_property_results calculate(point[][] paths, int degreesClockwise = 0) {
			paths = rotate(paths, degreesClockwise);
			first_and_second_order_props first = firstAndSecondOrder(paths);
			fourth_order_props second = secondMoments(paths, first.centerOfMass);

			// The bounds include hole points. Those always lie inside the outline's box anyway.
			point[] all = paths.SelectMany(p => p).ToArray();
			double x0 = all.Min(p => p.x), x1 = all.Max(p => p.x), y0 = all.Min(p => p.y), y1 = all.Max(p => p.y);
			double cx = first.centerOfMass.x, cy = first.centerOfMass.y;

			computed_layer_area_properties area = new computed_layer_area_properties();
			area.centerOfMassInAbsoluteCoordinates = first.centerOfMass;
			area.area = first.area;
			area.perimeter = first.perimeter;
			// area1Flipped is true for a clockwise outline. area2Flipped is null when there is no
			// hole.
			area.area1Flipped = paths.Length > 0 && signedArea(paths[0]) < 0;
			area.area2Flipped = paths.Length > 1 ? signedArea(paths[1]) > 0 : (bool?) null;

			computed_layer_properties total = new computed_layer_properties();
			total.Ix = second.Ix;
			total.Iy = second.Iy;
			total.externalPerimeter = paths.Length > 0 ? perimeterOf(paths[0]) : (double?) null;
			total.boundingRectangle = new rectangle(x0, y0, x1 - x0, y1 - y0);
			// The larger of the two distances. For example, y0 = 0, y1 = 10 and cy = 4 give 6.
			total.extremeFiberDistanceX = Math.Max(x1 - cx, cx - x0);
			total.extremeFiberDistanceY = Math.Max(y1 - cy, cy - y0);
			total.elastic_section_modulus_x = second.Ix / Math.Max(y1 - cy, cy - y0);
			total.elastic_section_modulus_y = second.Iy / Math.Max(x1 - cx, cx - x0);
			// The square root of I/A. For example, I = 100 and A = 4 give 5.
			total.radius_of_gyration_xx = Math.Sqrt(second.Ix / first.area);
			total.radius_of_gyration_yy = Math.Sqrt(second.Iy / first.area);

			computed_shape_property_results results = new computed_shape_property_results();
			results.total = total;
			results.area_props = area;
			return results;
		}

		/// <summary>
		///       Scans closed paths along <paramref name="rows"/> horizontal rows through the middle of each row band;
		///       each row holds the points where the paths cross it.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		internal static rasterized_path[] scanRows(point[][] paths, int rows) {
			point[] all = paths.SelectMany(p => p).ToArray();
			double y0 = all.Min(p => p.y), y1 = all.Max(p => p.y), dy = (y1 - y0) / rows;
			point[][] scanned = new point[rows][];
			for (int r = 0; r < rows; r++) {
				// Each scan line runs through the middle of its band, never along the top or
				// bottom edge.
				double y = y0 + (r + 0.5) * dy;
				List<point> crossings = new List<point>();
				foreach (point[] path in paths)
					for (int i = 0; i < path.Length; i++) {
						point p = path[i], q = path[(i + 1) % path.Length];
						// The half-open test counts a shared vertex once and skips horizontal
						// edges, so the division below never has q.y equal to p.y.
						if ((p.y <= y && q.y > y) || (q.y <= y && p.y > y))
							crossings.Add(new point(p.x + (y - p.y) / (q.y - p.y) * (q.x - p.x), y));
					}
				scanned[r] = crossings.ToArray();
			}
			rasterized_path raster = new rasterized_path();
			raster.path = all;
			raster.rows = scanned;
			// All paths go into a single rasterized_path, with one row of crossings per band.
			return new[] { raster };
		}

		/// <summary>
		///       Plastic section moduli and plastic neutral axes of a section given by closed paths, turned
		///       <paramref name="degreesClockwise"/>, from 8 × <paramref name="precision"/> scanned rows (a plate edge
		///       that falls inside a row costs up to half a row of its width).
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		internal static plastic_results calculatePlastic(point[][] paths, int degreesClockwise = 0, RasterQuality precision = RasterQuality.calculation) {
			paths = rotate(paths, degreesClockwise);
			int rows = 8 * (int) precision;
			// The same row count goes to the calculator, so its row height matches the scan bands.
			return PlasticSectionModulusCalculator.calculate(scanRows(paths, rows), rows);
		}

		static double signedArea(point[] path) {
			double a = 0;
			for (int i = 0; i < path.Length; i++)
				a += (path[i].x * path[(i + 1) % path.Length].y - path[(i + 1) % path.Length].x * path[i].y) / 2;
			return a;
		}

		static double perimeterOf(point[] path) {
			double l = 0;
			for (int i = 0; i < path.Length; i++) {
				point p = path[i], q = path[(i + 1) % path.Length];
				l += Math.Sqrt((q.x - p.x) * (q.x - p.x) + (q.y - p.y) * (q.y - p.y));
			}
			return l;
		}

		/// <summary>+1 or -1: makes the outline count positive and the holes negative whatever their winding.</summary>
		static double pathSign(int index, double signedArea) => (index == 0 ? 1 : -1) * (signedArea < 0 ? -1 : 1);
	}
}
