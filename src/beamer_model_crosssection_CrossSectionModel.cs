using beamer.crosssection;
using beamer.model.calculation;
using beamer.model.material;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.numerics;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ixsavo.model;
using jalrofen.view.math;

namespace beamer.model.crosssection
{
	/// <summary>
	/// Subclasses supply their dimensions through init and their outline through getPaths. Every
	/// computed property is derived from those paths, so a new shape needs no calculator code of
	/// its own.
	/// </summary>
	abstract class CrossSectionShapeModel
	{

		internal const double DefaultModelThickness = 0.15;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract void init(LightweightUserUnitsFacade units);

		/// <summary>
		/// Each shown subclass returns a distinct db.SectionTypes constant.
		/// </summary>
		public abstract string renderHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get;
		}


		/// <summary>
		/// The number and order of entries differ by shape. Each subclass lists them in its own
		/// order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract double[] getThicknesses();


		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract ShapeSelector getCategory();


		/// <summary>
		/// The section's outline as closed paths in internal length units (m), y up: the outer boundary first, then its holes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract point[][] getPaths();

		/// <summary>
		/// Area, centroid, second moments, section moduli and radii of gyration of the section turned <paramref name="degreesClockwise"/>.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public computed_shape_property_results calculateProperties(int degreesClockwise = 0) => ShapePropertiesCalculator.calculate(getPaths(), degreesClockwise);

		/// <summary>
		/// Plastic section moduli and plastic neutral axes of the section turned <paramref name="degreesClockwise"/>.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public plastic_results calculatePlasticProperties(int degreesClockwise = 0) => ShapePropertiesCalculator.calculatePlastic(getPaths(), degreesClockwise);

		/// <summary>The library section (its designation id) the shape was taken from, if any.</summary>
		public Maybe<string> userComponents;

		/// <summary>The points a view marks across the section: the corners of its outer boundary.</summary>
		public List<ICoordinatesNonModel> intersectVectors {
			// Rebuilds the paths and a new list on every read. Only the first path is used, so the
			// corners of holes never appear.
			[MethodImpl(MethodImplOptions.NoInlining)] get => getPaths()[0].Select(p => (ICoordinatesNonModel)new Coordinates(p)).ToList();
		}

		/// <summary>
		/// The argument's static type is CrossSectionShapeModel, so overload resolution picks the
		/// visitor's base-type overload, not one for the concrete shape.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void accept(CrossSectionToShapeTypeVisitor visitor) => visitor.visit(this);

		/// <summary>A copy of the shape: its dimensions, not shared with this one.</summary>
		public CrossSectionShapeModel copy() => (CrossSectionShapeModel)MemberwiseClone();

		/// <summary>
		/// A default dimension: <paramref name="mm"/> millimetres for metric users, <paramref name="inches"/> inches for imperial ones.
		/// </summary>
		protected static value_with_units defaultLength(LightweightUserUnitsFacade units, double mm, double inches) =>
			(units ?? LightweightUserUnitsFacade._default).lengthDisplayMode == 1
				? new value_with_units(inches, LengthUnits.Inch.key)
				: new value_with_units(mm, LengthUnits.Millimeter.key);

		/// <summary>
		/// Takes x, y pairs in order. An odd trailing value is dropped by the integer division.
		/// </summary>
		protected static point[] path(params double[] xy) {
			point[] points = new point[xy.Length / 2];
			// Only neighbours in sequence are compared below, so a last corner equal to the first
			// is kept.
			for (int i = 0; i < points.Length; i++)
				points[i] = new point(xy[2 * i], xy[2 * i + 1]);
			// A corner given twice in a row (a leg as long as its thickness) is one corner: the calculator takes no edge of no length.
			return points.Where((p, i) => i == 0 || p != points[i - 1]).ToArray();
		}

		/// <summary>A circle of the given diameter about the origin, as a polygon of many sides.</summary>
		protected static point[] circle(double diameter, int sides = 1440) {
			// A negative count throws when the array is made, and 0 gives an empty path. With 1440
			// sides the polygon's area falls short of the circle's by about 3 parts per million.
			point[] points = new point[sides];
			for (int i = 0; i < sides; i++) {
				// Corners start on +x and run counter-clockwise in a quarter-degree step.
				double a = 2 * System.Math.PI * i / sides;
				points[i] = new point(diameter / 2 * System.Math.Cos(a), diameter / 2 * System.Math.Sin(a));
			}
			return points;
		}
	}
}
