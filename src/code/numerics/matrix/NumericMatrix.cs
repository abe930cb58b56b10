/*
 * Stores NumericValues in a rectangular array indexed [row, column] and multiplies, scales, adds
 * and subtracts matrices with dimension checks, so each result carries NumericValue's rounding
 * estimates. Width and Height are read from the array's bounds rather than stored, and each
 * matrix-valued operator returns a new matrix built through Zeros.
 */
using System;
using MathNet.Numerics.LinearAlgebra;

namespace jalrofen.numerics;

/// <summary>A dense matrix of <see cref="NumericValue"/>s, stored [row, column].</summary>
internal class NumericMatrix
{
	public NumericValue[,] data;

	public int Width => data.GetUpperBound(1) + 1;
	public int Height => data.GetUpperBound(0) + 1;

	public NumericValue this[int row, int col] {
		get => data[row, col];
		set => data[row, col] = value;
	}

	public NumericMatrix(NumericValue[,] data)
	{
		this.data = data;
	}

	public NumericMatrix(double[,] data)
	{
		// GetUpperBound gives the last index, so adding 1 gives the length. Each double goes
		// through NumericValue's implicit conversion.
		NumericValue[,] odata = new NumericValue[data.GetUpperBound(0) + 1, data.GetUpperBound(1) + 1];

		for (int i = 0; i < data.GetUpperBound(0) + 1; ++i)
			for (int j = 0; j < data.GetUpperBound(1) + 1; ++j)
				odata[i, j] = data[i, j];

		this.data = odata;
	}

	/// <summary>
	/// Takes width before height, the reverse of the array's [height, width] order and of
	/// Zeros(rows, columns).
	/// </summary>
	public NumericMatrix(int Width, int Height)
	{
		this.data = new NumericValue[Height, Width];
	}

	public static NumericMatrix Zeros(int rows, int columns) => new NumericMatrix(columns, rows);

	public static NumericMatrix Diagonal(NumericVector d)
	{
		var m = Zeros(d.Count, d.Count);
		for (int i = 0; i < d.Count; ++i) m[i, i] = d[i];
		return m;
	}

	/// <summary>
	/// Element i is the sum over j of m[i, j] × v[j]: [[1, 2], [3, 4]] × [1, 1] = [3, 7].
	/// </summary>
	public static NumericVector operator *(NumericMatrix m, NumericVector v)
	{
		if (v.Count != m.Width) throw new ArgumentException("dimension mismatch");
		var r = new NumericVector(m.Height);
		for (int i = 0; i < m.Height; ++i) {
			NumericValue s = NumericValue.Zero;
			for (int j = 0; j < m.Width; ++j) s += m[i, j] * v[j];
			r[i] = s;
		}
		return r;
	}

	public static NumericMatrix operator *(NumericMatrix a, NumericMatrix b)
	{
		if (a.Width != b.Height) throw new ArgumentException("dimension mismatch");
		var r = Zeros(a.Height, b.Width);
		for (int i = 0; i < a.Height; ++i)
			for (int j = 0; j < b.Width; ++j) {
				NumericValue s = NumericValue.Zero;
				for (int k = 0; k < a.Width; ++k) s += a[i, k] * b[k, j];
				r[i, j] = s;
			}
		return r;
	}

	public static NumericMatrix operator *(NumericMatrix a, NumericValue s)
	{
		var r = Zeros(a.Height, a.Width);
		for (int i = 0; i < a.Height; ++i)
			for (int j = 0; j < a.Width; ++j)
				r[i, j] = a[i, j] * s;
		return r;
	}

	public static NumericMatrix operator +(NumericMatrix a, NumericMatrix b)
	{
		if (a.Width != b.Width || a.Height != b.Height) throw new ArgumentException("dimension mismatch");
		var r = Zeros(a.Height, a.Width);
		for (int i = 0; i < a.Height; ++i)
			for (int j = 0; j < a.Width; ++j)
				r[i, j] = a[i, j] + b[i, j];
		return r;
	}

	/// <summary>
	/// Subtracts by adding b scaled by −1, so each element's error estimate grows through the
	/// multiplication as well as the addition.
	/// </summary>
	public static NumericMatrix operator -(NumericMatrix a, NumericMatrix b) => a + b * (-NumericValue.One);
}
