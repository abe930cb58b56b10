/*
 * Draws parts of a section view. drawAxes marks the transformed origin with two short axis
 * strokes. drawPolygon turns a Polygon into a smoothed curve between its second and third corners,
 * maps it through the QuadRenderer's x vector and fills it white with anti-aliasing.
 */
using beamer.common.render;
using jalrofen.drawing;
using jalrofen.geometric;
using jalrofen.geometry;
using jalrofen.numerics;
using jalrofen.vectors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace beamer.view.render {
    class SectionDrawingService {

		const double SHARP_ANGLE_THRESHOLD = Math.PI * 3.0 / 4.0;

		const int SHARP_ANGLE_SEARCH_MAX_POINTS = 10;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static void drawAxes(IGraphics g, BeamSprite sprite, SectionLayoutOptions options, Matrix T) {

			// axes rendering
            if (sprite.axesStyle != MidPlaneAxesStyle.None) {
				// Both strokes are 10 units long and end at T applied to the origin, one coming
				// from -x and the other from -y. The one-pixel pen, converted to points, is
				// disposed when the using block ends.
				Vector lateralAxis = new Vector(10, 0), horizontalAxis = new Vector(0, 10);

				Vector axesCenter = T * Vector.Zero();

				using(var axisPen = new Pen(sprite.axesColor,Units.PxToPt(1.0))) {
					g.DrawLine(axisPen, (axesCenter - lateralAxis).toPoint(), (axesCenter).toPoint());
					g.DrawLine(axisPen, (axesCenter - horizontalAxis).toPoint(), (axesCenter).toPoint());
				}
			}

		}

        /// <summary>
        /// Four corners a to d plus depth and light values. A pathIndex above 0 makes drawPolygon
        /// use the corners as they are.
        /// </summary>
        internal class Polygon {

            public Vector
                a, b, c, d,
                sa, sb, sc, sd;

            public double depth;

			public double topLightIntensity, sideLightIntensity;

            public int pathIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void applyLighting(IEnumerable<Polygon> polygons, SectionStylesheet stylesheet) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void drawPolygon(Polygon p,IGraphics g,SectionStylesheet stylesheet,double relativeLength,QuadRenderer bender,bool drawWallEdges) {

            int pathIndex = 0;

            Polygon shape;

            if(p.pathIndex > 0)
            {
                shape = p;
			} else {
            
                // For a pathIndex of 0 or below, the x values from Deflect.pumFrom are sorted and
                // laid along y = 0 as the new corners. Indexing up to shapeSpan[3] needs at least
                // four values, or an IndexOutOfRangeException follows.
                var shapeSpan = (from x in ( from v in Deflect.pumFrom(p.a, p.b, p.c, p.d) orderby v.x select v.x) select x).ToArray<double>();

                shape = new SectionDrawingService.Polygon() {
                    a = new Vector(shapeSpan[0], 0),
                    b = new Vector(shapeSpan[1], 0),
                    c = new Vector(shapeSpan[2], 0),
                    d = new Vector(shapeSpan[3], 0),
                    depth = p.depth,
                    pathIndex = pathIndex
                };

            }

            // Example: sorted x values 1, 3, 7, 9 put b at 3 and c at 7, so shear is 4 and the
            // control points become (3,0), (7,0), (3,0), (7,0).
            double shear = Math.Abs(shape.c.x - shape.b.x);

            // apply HSB edge loop smoothing.
            var varSpline = new QuadraticBezierModel(new Bezier.Point[] { shape.b, shape.b + new Vector(+shear, 0), shape.c + new Vector(-shear, 0), shape.c }).getSpline();

            // apply direction
            var HSBLoop = varSpline.Select(x => bender.xVector * x.location).ToArray<Vector>();

			g.SmoothingMode = SmoothingMode.AntiAlias;

			// Outer face
			g.FillPolygon(Brushes.White, HSBLoop.toPointArray());
        }
        
		[MethodImpl(MethodImplOptions.NoInlining)]
		static void modulatePen(Pen p, double scale) {
            p.Color.multiply(scale);
        }
    }
}
