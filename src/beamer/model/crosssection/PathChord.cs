using System;
using jalrofen.drawing;
using jalrofen.vectors;

namespace beamer.crosssection {
	/// <summary>
	///       A horizontal chord through a section at height <see cref="center"/>, from x0 to x1: a strip of the section
	///       <see cref="height"/> tall (one scanned row).
	/// </summary>
	internal class PathChord : IEquatable<PathChord> {
		public double y, x0, x1;

		public double height;

		public PathChord(double y, double x0, double x1, double height = 1) {
			this.y = y;
			this.x0 = Math.Min(x0, x1);
			this.x1 = Math.Max(x0, x1);
			this.height = height;
		}

		public double length => x1 - x0;

		public double area => length * height;

		public point top => new point(x0, y + height / 2);

		/// <summary>The end points of the chord.</summary>
		public point[] paths => length > 0 ? new[] { new point(x0, y), new point(x1, y) } : new point[0];

		/// <summary>The y of the strip's top or bottom edge.</summary>
		public double getCentroid(ChordMode mode) => mode == ChordMode.TOP ? y + height / 2 : y - height / 2;

		public void translate(Vector d) {
			x0 += d.x;
			x1 += d.x;
			y += d.y;
		}

		/// <summary>The part of the strip's area above (positive side) and below a horizontal axis at <paramref name="axis"/>.</summary>
		public double areaAbove(double axis) => length * Math.Clamp(getCentroid(ChordMode.TOP) - axis, 0, height);

		public double areaBelow(double axis) => area - areaAbove(axis);

		/// <summary>The part of the strip's area right and left of a vertical axis at <paramref name="axis"/>.</summary>
		public double areaRight(double axis) => height * Math.Clamp(x1 - axis, 0, length);

		public double areaLeft(double axis) => area - areaRight(axis);

		/// <summary>∫|y − axis| dA over the strip.</summary>
		public double firstMomentAboutY(double axis) => length * absoluteMoment(getCentroid(ChordMode.BOTTOM), getCentroid(ChordMode.TOP), axis);

		/// <summary>∫|x − axis| dA over the strip.</summary>
		public double firstMomentAboutX(double axis) => height * absoluteMoment(x0, x1, axis);

		/// <summary>∫ from a to b of |s − p| ds.</summary>
		static double absoluteMoment(double a, double b, double p) {
			if (p <= a)
				return ((b - p) * (b - p) - (a - p) * (a - p)) / 2;
			if (p >= b)
				return ((p - a) * (p - a) - (p - b) * (p - b)) / 2;
			return ((p - a) * (p - a) + (b - p) * (b - p)) / 2;
		}

		public bool Equals(PathChord other) => other != null && y == other.y && x0 == other.x0 && x1 == other.x1 && height == other.height;

		public override bool Equals(object obj) => Equals(obj as PathChord);

		public override int GetHashCode() => HashCode.Combine(y, x0, x1, height);
	}
}
