using System;

namespace jalrofen.numerics;

internal class NumericMatrix
{
	public NumericValue[,] data;

	public int Width => data.GetUpperBound(1) + 1;
	public int Height => data.GetUpperBound(0) + 1;

	public NumericValue this[int row, int col] {
		set {
			data[
				Math.Min(row, Height - 1),
				Math.Min(col, Width - 1)
			] = value;
		}
	}

	public NumericMatrix(NumericValue[,] data)
	{
		this.data = data;
	}

	public NumericMatrix(double[,] data)
	{
		NumericValue[,] odata = new NumericValue[data.GetUpperBound(0) + 1, data.GetUpperBound(1) + 1];

		for (int i = 0; i < data.GetUpperBound(0) + 1; ++i)
			for (int j = 0; j < data.GetUpperBound(1) + 1; ++j)
				odata[i, j] = data[i, j];

		this.data = odata;
	}

	public NumericMatrix(int Width, int Height)
	{
		this.data = new NumericValue[Height, Width];
	}
}
