using System;

namespace jalrofen.numerics;

internal class NumericRowMatrix
{
	NumericVector[] Rows;
	public int Width { get; private set; }
	readonly int Height;

	public NumericRowMatrix(NumericVector[] data)
	{
		this.Rows = data;
		this.Width = Rows.MaxValue(v => v.Count);
	}

	public NumericRowMatrix(int rows, int columns)
	{
		Width = columns;
		Height = rows;
		Rows = new NumericVector[rows];
		for (int i = 0; i < rows; ++i)
			Rows[i] = new();
	}

	public NumericValue this[int row, int column] {
		set {
			Rows[row].VExpand(column + 1).TrimExcess();
			Width = Math.Max(Width, column + 1);
			Rows[row][column] = value;
		}
	}

	void div(NumericVector v, NumericValue b, int start = 0)
	{
		for (int i = start; i < v.Count; ++i) {
			v[i] /= b;
		}
	}
}
