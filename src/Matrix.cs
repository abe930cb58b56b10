/*
 * Dense matrix of doubles stored in data[row, column], with Height rows and Width columns fixed at
 * construction. Derived matrices such as the transpose, quotient, product, identity and random
 * fill are built through the (Width, Height, f) constructor, which evaluates f(row, column) for
 * each entry, turns each row into a Vector and copies it in with setRow. Determinant uses a closed
 * 24-term formula for 4x4 and first-row Laplace expansion for other sizes, and Inverse picks a
 * closed 4x4 or 3x3 formula or the transposed cofactor matrix divided by the determinant. The M11
 * to M44 accessors index data directly, so they and the component properties need at least four
 * rows and four columns.
 */
using System;
using System.Runtime.CompilerServices;
using jalrofen.vectors;

namespace jalrofen.vectors
{
	partial class Matrix
	{
		public double[,] data;
		public int Width { [MethodImpl(MethodImplOptions.NoInlining)] get; }
		public int Height { [MethodImpl(MethodImplOptions.NoInlining)] get; }
		public double this[int row, int col] { [MethodImpl(MethodImplOptions.NoInlining)] get => data[row, col]; [MethodImpl(MethodImplOptions.NoInlining)] set { data[row, col] = value; } }
		public double M11 { [MethodImpl(MethodImplOptions.NoInlining)] get => data[0, 0]; [MethodImpl(MethodImplOptions.NoInlining)] set { data[0, 0] = value; } }
		public double M12 { [MethodImpl(MethodImplOptions.NoInlining)] get => data[0, 1]; [MethodImpl(MethodImplOptions.NoInlining)] set { data[0, 1] = value; } }
		public double M13 { [MethodImpl(MethodImplOptions.NoInlining)] get => data[0, 2]; [MethodImpl(MethodImplOptions.NoInlining)] set { data[0, 2] = value; } }
		public double M14 { [MethodImpl(MethodImplOptions.NoInlining)] get => data[0, 3]; [MethodImpl(MethodImplOptions.NoInlining)] set { data[0, 3] = value; } }
		public double M21 { [MethodImpl(MethodImplOptions.NoInlining)] get => data[1, 0]; [MethodImpl(MethodImplOptions.NoInlining)] set { data[1, 0] = value; } }
		public double M22 { [MethodImpl(MethodImplOptions.NoInlining)] get => data[1, 1]; [MethodImpl(MethodImplOptions.NoInlining)] set { data[1, 1] = value; } }
		public double M23 { [MethodImpl(MethodImplOptions.NoInlining)] get => data[1, 2]; [MethodImpl(MethodImplOptions.NoInlining)] set { data[1, 2] = value; } }
		public double M24 { [MethodImpl(MethodImplOptions.NoInlining)] get => data[1, 3]; [MethodImpl(MethodImplOptions.NoInlining)] set { data[1, 3] = value; } }
		public double M31 { [MethodImpl(MethodImplOptions.NoInlining)] get => data[2, 0]; [MethodImpl(MethodImplOptions.NoInlining)] set { data[2, 0] = value; } }
		public double M32 { [MethodImpl(MethodImplOptions.NoInlining)] get => data[2, 1]; [MethodImpl(MethodImplOptions.NoInlining)] set { data[2, 1] = value; } }
		public double M33 { [MethodImpl(MethodImplOptions.NoInlining)] get => data[2, 2]; [MethodImpl(MethodImplOptions.NoInlining)] set { data[2, 2] = value; } }
		public double M34 { [MethodImpl(MethodImplOptions.NoInlining)] get => data[2, 3]; [MethodImpl(MethodImplOptions.NoInlining)] set { data[2, 3] = value; } }
		public double M41 { [MethodImpl(MethodImplOptions.NoInlining)] get => data[3, 0]; [MethodImpl(MethodImplOptions.NoInlining)] set { data[3, 0] = value; } }
		public double M42 { [MethodImpl(MethodImplOptions.NoInlining)] get => data[3, 1]; [MethodImpl(MethodImplOptions.NoInlining)] set { data[3, 1] = value; } }
		public double M43 { [MethodImpl(MethodImplOptions.NoInlining)] get => data[3, 2]; [MethodImpl(MethodImplOptions.NoInlining)] set { data[3, 2] = value; } }
		public double M44 { [MethodImpl(MethodImplOptions.NoInlining)] get => data[3, 3]; [MethodImpl(MethodImplOptions.NoInlining)] set { data[3, 3] = value; } }

		/// <summary>
		/// Leaves Width and Height at 0 with a 0x0 array, a size the checked constructors reject;
		/// any indexing of such a matrix throws.
		/// </summary>
		public Matrix()
		{
			this.data = new double[0, 0];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Matrix(ValueTuple<int, int> shape) : this(shape.Item1, shape.Item2) { }

		/// <summary>
		/// Width (columns) comes first in the parameters but the array is allocated as [Height,
		/// Width]; Matrix(3, 2) has 2 rows of 3 entries.
		/// </summary>
		public Matrix(int Width, int Height)
		{
			if (Width < 1 || Height < 1)
				throw new ArgumentException("The size must be greater than zero.");
			this.Width = Width;
			this.Height = Height;
			data = new double[Height, Width];
		}
		/// <summary>
		/// Each entry is one call to rnd.NextDouble(), so values lie in [0, 1) and depend on the
		/// state of rnd.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Matrix(System.Random rnd, int Width, int Height) : this(Width, Height, (i, j) => rnd.NextDouble()) {

		}

		public Matrix(int Width, int Height, Func<int, int, double> f) : this(Width, Height)
		{
			Vector firstLine = Vector.Null;
			Vector secondLine = Vector.Null;
			// Row i is built as a Vector of Width entries f(i, 0) to f(i, Width - 1) and copied in
			// by setRow, so f receives the row index first and the column index second, both
			// 0-based.
			for (int i = 0; i < Height; i++)
			{
				Vector v;
				if (firstLine == Vector.Null)
				{
					v = firstLine = new Vector(Width, (j) => f(i, j));
				}
				else if (secondLine == Vector.Null)
				{
					v = secondLine = new Vector(Width, (j) => f(i, j));
				}
				else
				{
					v = new Vector(Width, (j) => f(i, j));
				}
				setRow(i, v);
			}
		}

		/// <summary>
		/// Arguments are row-major: m12 is row 0, column 1, matching the M12 accessor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Matrix(double m11, double m12, double m13, double m14,
			double m21, double m22, double m23, double m24,
			double m31, double m32, double m33, double m34,
			double m41, double m42, double m43, double m44)
			: this(new double[,] { { m11, m12, m13, m14 }, { m21, m22, m23, m24 }, { m31, m32, m33, m34 }, { m41, m42, m43, m44 } })
		{
		}

		public Matrix TransposeMatrix
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The result swaps the sizes, so a matrix 3 wide and 2 high becomes 2 wide and 3
				// high, with entry (i, j) taken from (j, i).
				return new Matrix(Height, Width, (i, j) => data[j, i]);
			}
		}

		public static Matrix operator /(Matrix m, double d)
		{
			// Each entry is divided by d; with d = 0 the double division yields infinities or NaN
			// rather than an exception.
			return new Matrix(m.Width, m.Height, (i, j) => m.data[i, j] / d);
		}

		public static Matrix operator *(Matrix a, Matrix b)
		{
			// Columns of a must equal rows of b; a 3-wide, 2-high a times a 4-wide, 3-high b gives
			// a result 4 wide and 2 high.
			if (a.Width != b.Height)
				throw new ArgumentException("The matrices do not fit for multiplication.");
			return new Matrix(b.Width, a.Height, (i, j) =>
			{
				double sum = 0;
				for (int k = 0; k < a.Width; k++)
					sum += a.data[i, k] * b.data[k, j];
				return sum;
			});
		}

		/// <summary>
		/// Transforms a point: a vector shorter than the matrix is completed with 0 and a last 1 (homogeneous coordinates),
		/// and the result has the length of the vector.
		/// </summary>
		public static Vector operator *(Matrix m, Vector v)
		{
			// h has one entry per column: v's entries first, then zeros, with 1 in the last slot;
			// a 4x4 m and v = (x, y, z) give h = (x, y, z, 1). If v already has Width entries no 1
			// is appended.
			var h = new Vector(m.Width, i => i < v.Length ? v[i] : (i == m.Width - 1 ? 1 : 0));
			// Only the first v.Length rows are used, so for (x, y, z) the fourth row of a 4x4
			// matrix is skipped; v.Length greater than Height makes data[i, k] throw.
			return new Vector(v.Length, i =>
			{
				double sum = 0;
				for (int k = 0; k < m.Width; k++)
					sum += m.data[i, k] * h[k];
				return sum;
			});
		}

		/// <summary>
		/// GetLength(0) is the row count and GetLength(1) the column count, and each row is copied
		/// into a new array; an empty array fails the size check.
		/// </summary>
		public Matrix(double[,] data) : this(data.GetLength(1), data.GetLength(0))
		{
			for (int i = 0; i < Height; i++)
			{
				setRow(i, new Vector(Width, (j) => data[i, j]));
			}
		}
		#region determinant
		// http://stackoverflow.com/questions/1984310/
		public double Determinant
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The 4x4 branch writes out all 24 permutation products, 12 added and 12
				// subtracted; 5x5 and larger reach it through the minors of the Laplace expansion.
				if (Width != Height)
					throw new ArgumentException("Determinant can only be computed for square matrices.");
				else if (Width != 4)
					return LaplaceDeterminant();
				else
					return data[0, 0] * data[1, 1] * data[2, 2] * data[3, 3]
						+ data[0, 0] * data[1, 2] * data[2, 3] * data[3, 1]
						+ data[0, 0] * data[1, 3] * data[2, 1] * data[3, 2]

						+ data[0, 1] * data[1, 0] * data[2, 3] * data[3, 2]
						+ data[0, 1] * data[1, 2] * data[2, 0] * data[3, 3]
						+ data[0, 1] * data[1, 3] * data[2, 2] * data[3, 0]

						+ data[0, 2] * data[1, 0] * data[2, 1] * data[3, 3]
						+ data[0, 2] * data[1, 1] * data[2, 3] * data[3, 0]
						+ data[0, 2] * data[1, 3] * data[2, 0] * data[3, 1]

						+ data[0, 3] * data[1, 0] * data[2, 2] * data[3, 1]
						+ data[0, 3] * data[1, 1] * data[2, 0] * data[3, 2]
						+ data[0, 3] * data[1, 2] * data[2, 1] * data[3, 0]

						- data[0, 0] * data[1, 1] * data[2, 3] * data[3, 2]
						- data[0, 0] * data[1, 2] * data[2, 1] * data[3, 3]
						- data[0, 0] * data[1, 3] * data[2, 2] * data[3, 1]

						- data[0, 1] * data[1, 0] * data[2, 2] * data[3, 3]
						- data[0, 1] * data[1, 2] * data[2, 3] * data[3, 0]
						- data[0, 1] * data[1, 3] * data[2, 0] * data[3, 2]

						- data[0, 2] * data[1, 0] * data[2, 3] * data[3, 1]
						- data[0, 2] * data[1, 1] * data[2, 0] * data[3, 3]
						- data[0, 2] * data[1, 3] * data[2, 1] * data[3, 0]

						- data[0, 3] * data[1, 0] * data[2, 1] * data[3, 2]
						- data[0, 3] * data[1, 1] * data[2, 2] * data[3, 0]
						- data[0, 3] * data[1, 2] * data[2, 0] * data[3, 1];
			}
		}

		/// <summary>
		/// Expands along row 0: each minor drops row 0 and column j, with columns at or after j
		/// shifted by one, and the signs alternate. For [[a, b], [c, d]] this gives a·d − b·c. The
		/// recursion costs on the order of n! products.
		/// </summary>
		private double LaplaceDeterminant()
		{
			if (Width == 1)
				return data[0, 0];
			double sum = 0;
			for (int j = 0; j < Width; j++)
			{
				var m = new Matrix(Width - 1, Width - 1);
				for (int k = 0; k < Width - 1; k++)
					for (int t = 0; t < Width - 1; t++)
						m[k, t] = data[k + 1, t < j ? t : t + 1];
				sum += (j % 2 == 0 ? 1 : -1) * data[0, j] * m.Determinant;
			}
			return sum;
		}
		#endregion determinant

		#region Matrix inversion

		/// <summary>
		/// Entry (i, j) is (−1)^(i+j) times the determinant of the matrix with row i and column j
		/// removed; rows and cols map each minor index k to k, or k + 1 once k reaches the removed
		/// index. For a 1x1 matrix the minor would be 0x0, and that constructor throws.
		/// </summary>
		public Matrix CofactorMatrix
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				Matrix cofactorMatrix;
				if (Width != Height)
					throw new ArgumentException("Cannot invert a non-square matrix.");
				else
				{
					cofactorMatrix = new Matrix(Width, Height);
					for (int i = 0; i < Height; i++)
					{
						for (int j = 0; j < Width; j++)
						{
							var m = new Matrix(Width - 1, Width - 1);
							var rows = new System.Collections.Generic.List<int>();
							var cols = new System.Collections.Generic.List<int>();
							for (int k = 0; k < Height - 1; k++)
							{
								rows.Add(k < i ? k : k + 1);
								cols.Add(k < j ? k : k + 1);
							}
							for (int k = 0; k < Height - 1; k++)
							{
								for (int t = 0; t < Height - 1; t++)
								{
									m[k, t] = data[rows[k], cols[t]];
								}
							}
							cofactorMatrix[i, j] = System.Math.Pow(-1, i + j) * m.Determinant;
						}
					}
				}
				return cofactorMatrix;
			}
		}

		public Matrix Inverse
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A singular matrix has determinant 0, so each branch divides by zero and yields
				// infinities or NaN rather than throwing; a 1x1 matrix takes the cofactor branch
				// and throws there.
				Matrix inverse;
				if (Width != Height)
					throw new ArgumentException("Cannot invert a non-square matrix.");
				else if (Width == 4)
					// optimisation for 4x4 matrices (dominant in graphics applications)
					inverse = Inverse4;
				else if (Width == 3)
					inverse = new Matrix(new double[,]
					{
						{ M22 * M33 - M23 * M32, M13 * M32 - M12 * M33, M12 * M23 - M13 * M22 },
						{ M23 * M31 - M21 * M33, M11 * M33 - M13 * M31, M13 * M21 - M11 * M23 },
						{ M21 * M32 - M22 * M31, M12 * M31 - M11 * M32, M11 * M22 - M12 * M21 }
					}) / Determinant;
				else
					inverse = CofactorMatrix.TransposeMatrix / Determinant;
				return inverse;
			}
		}
		#region fast 4x4 inverse
		private Matrix Inverse4
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				Matrix result = new Matrix(4, 4);
				// b0 to b5 are the six 2x2 minors of the first two rows, over column pairs (1,2),
				// (1,3), (1,4), (2,3), (2,4) and (3,4); d0 to d5 are the same for the last two
				// rows.
				double b0 = M11 * M22 - M12 * M21;
				double b1 = M11 * M23 - M13 * M21;
				double b2 = M11 * M24 - M14 * M21;
				double b3 = M12 * M23 - M13 * M22;
				double b4 = M12 * M24 - M14 * M22;
				double b5 = M13 * M24 - M14 * M23;

				double d0 = M31 * M42 - M32 * M41;
				double d1 = M31 * M43 - M33 * M41;
				double d2 = M31 * M44 - M34 * M41;
				double d3 = M32 * M43 - M33 * M42;
				double d4 = M32 * M44 - M34 * M42;
				double d5 = M33 * M44 - M34 * M43;

				double invDet = 1.0f / Determinant;

				// Each entry is a cofactor built from one row's entries and the minors of the
				// opposite row pair, placed in transposed position; M11 uses row 2 with d5, d4,
				// d3, the minors of rows 3 and 4 over columns (3,4), (2,4) and (2,3).
				result.M11 = (M22 * d5 - M23 * d4 + M24 * d3) * invDet;
				result.M12 = (-M12 * d5 + M13 * d4 - M14 * d3) * invDet;
				result.M13 = (M42 * b5 - M43 * b4 + M44 * b3) * invDet;
				result.M14 = (-M32 * b5 + M33 * b4 - M34 * b3) * invDet;

				result.M21 = (-M21 * d5 + M23 * d2 - M24 * d1) * invDet;
				result.M22 = (M11 * d5 - M13 * d2 + M14 * d1) * invDet;
				result.M23 = (-M41 * b5 + M43 * b2 - M44 * b1) * invDet;
				result.M24 = (M31 * b5 - M33 * b2 + M34 * b1) * invDet;

				result.M31 = (M21 * d4 - M22 * d2 + M24 * d0) * invDet;
				result.M32 = (-M11 * d4 + M12 * d2 - M14 * d0) * invDet;
				result.M33 = (M41 * b4 - M42 * b2 + M44 * b0) * invDet;
				result.M34 = (-M31 * b4 + M32 * b2 - M34 * b0) * invDet;

				result.M41 = (-M21 * d3 + M22 * d1 - M23 * d0) * invDet;
				result.M42 = (M11 * d3 - M12 * d1 + M13 * d0) * invDet;
				result.M43 = (-M41 * b3 + M42 * b1 - M43 * b0) * invDet;
				result.M44 = (M31 * b3 - M32 * b1 + M33 * b0) * invDet;

				return result;
			}
		}
		#endregion fast 4x4 inverse

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Invert()
		{
			// Only the array is replaced; Width and Height stay valid because the inverse of a
			// square matrix has the same size.
			this.data = Inverse.data;
		}
		#endregion

		#region matrix manipulation
		public static Matrix Identity
		{
			//I_{n}=\left({\begin{matrix}1&0&\dots &0\\0&1&\dots &0\\\vdots &\vdots &\ddots &\vdots \\0&0&\dots &1\end{matrix}}\right)
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Always 4x4, whatever size is needed, and a new instance on each read.
				return new Matrix(4, 4, (i, j) => i == j ? 1 : 0);
			}
		}


		/// <summary>The 2-D translation by (dx, dy) in homogeneous coordinates.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Matrix createTransposition(double dx, double dy)
		{
			// Used with the Matrix*Vector operator, the point (x, y) is extended to (x, y, 1) and
			// becomes (x + dx, y + dy).
			return new Matrix(new double[,] { { 1, 0, dx }, { 0, 1, dy }, { 0, 0, 1 } });
		}

		public Matrix TranslationComponent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The identity with the last column's first three entries copied, so a 4x4 matrix
				// applied to (x, y, z) gives (x + M14, y + M24, z + M34).
				var matrix = new Matrix
				(
					1.0, 0.0, 0.0, M14,
					0.0, 1.0, 0.0, M24,
					0.0, 0.0, 1.0, M34,
					0.0, 0.0, 0.0, 1.0
				);
				return matrix;
			}
		}
		public Matrix ScalingComponent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Copies the diagonal entries M11, M22 and M33 as they are, with 1 in the last
				// diagonal slot.
				var matrix = new Matrix
				(
					M11, 0.0f, 0.0f, 0.0f,
					0.0f, M22, 0.0f, 0.0f,
					0.0f, 0.0f, M33, 0.0f,
					0.0f, 0.0f, 0.0f, 1.0f
				);
				return matrix;
			}
		}
		public Matrix RotationComponent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Keeps the upper-left 3x3 block and resets the last row and column to those of
				// the identity.
				var matrix = new Matrix
				(
					M11, M12, M13, 0.0f,
					M21, M22, M23, 0.0f,
					M31, M32, M33, 0.0f,
					0.0f, 0.0f, 0.0f, 1.0f
				);
				return matrix;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setRow(int row, Vector v)
		{
			// The row index is not checked here; an index outside 0 to Height − 1 throws from the
			// array. A vector whose Dimension differs from Width throws before anything is
			// written.
			if (v.Dimension == Width)
			{
				for (int i = 0; i < Width; i++)
				{
					this[row, i] = v[i];
				}
			}
			else
			{
				throw new ArgumentException($"The vector does not fit into row {row}");
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setColumn(int column, Vector v)
		{
			// Mirror of setRow: the vector must have Height entries, and nothing is written if it
			// does not.
			if (v.Dimension == Height)
			{
				for (int i = 0; i < Height; i++)
				{
					this[i, column] = v[i];
				}
			}
			else
			{
				throw new ArgumentException($"The vector does not fit into column {column}");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setValue(double b)
		{
			// Fills every entry with b, one column vector at a time.
			for (int i = 0; i < Width; i++)
			{
				setColumn(i, new Vector(Height, j => b));
			}
		}
		#endregion matrix manipulation
	}
}
