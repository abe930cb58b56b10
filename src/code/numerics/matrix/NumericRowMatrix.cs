using System;
using System.Linq;

namespace jalrofen.numerics;

/// <summary>
/// A matrix kept as rows, used as the augmented matrix [A | b] of a linear system (width = height + 1),
/// solved in place by Gauss-Jordan elimination with partial pivoting (<see cref="TrySolve"/>).
/// </summary>
internal class NumericRowMatrix
{
	NumericVector[] Rows;
	public int Width { get; private set; }
	readonly int Height;

	/// <summary>
	/// The caller's row vectors are kept, not copied, and padded with zeros up to the longest row.
	/// </summary>
	public NumericRowMatrix(NumericVector[] data)
	{
		this.Rows = data;
		this.Height = data.Length;
		// An empty array gives width 0.
		this.Width = Rows.Length == 0 ? 0 : Rows.Max(v => v.Count);
		foreach (var r in Rows) r.VExpand(Width);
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
		// Reading past a row's end gives zero and does not grow the row.
		get => column < Rows[row].Count ? Rows[row][column] : NumericValue.Zero;
		set {
			// Writing grows the row to reach the column and widens the matrix to match.
			Rows[row].VExpand(column + 1).TrimExcess();
			Width = Math.Max(Width, column + 1);
			Rows[row][column] = value;
		}
	}

	/// <summary>
	/// Entries before start are left as they are. During elimination they are already zero in the
	/// pivot row.
	/// </summary>
	void div(NumericVector v, NumericValue b, int start = 0)
	{
		for (int i = start; i < v.Count; ++i) {
			v[i] /= b;
		}
	}

	/// <summary>
	/// Solves the augmented system held here (the last column is the right-hand side). Rows and columns are
	/// first scaled by 1/sqrt(|diagonal|), so the pivot test is free of units; a pivot whose magnitude falls below
	/// <paramref name="relativePivotTolerance"/> (of the scaled matrix, whose diagonal is 1) means the matrix is
	/// singular (a mechanism) and false is returned. The matrix is consumed.
	/// </summary>
	public bool TrySolve(out NumericVector solution, double relativePivotTolerance = 1e-10)
	{
		int n = Height;
		solution = new NumericVector(n);
		// An empty system succeeds with an empty solution.
		if (n == 0) return true;
		// Every row needs n coefficients plus the right-hand side before it is indexed.
		foreach (var r in Rows) r.VExpand(n + 1);

		// symmetric diagonal scaling
		var scale = new double[n];
		for (int i = 0; i < n; ++i) {
			double d = Math.Abs(Rows[i][i].value);
			// The negated test also sends a NaN diagonal to the fallback.
			if (!(d > 0) || !double.IsFinite(d)) {
				// zero diagonal: scale by the row's largest entry instead
				d = 0;
				for (int j = 0; j < n; ++j) d = Math.Max(d, Math.Abs(Rows[i][j].value));
				if (!(d > 0) || !double.IsFinite(d)) return false;
			}
			// A diagonal of 4 gives a scale of 0.5. Entry a_ij becomes a_ij·s_i·s_j, so a nonzero
			// diagonal becomes ±1.
			scale[i] = 1 / Math.Sqrt(d);
		}
		for (int i = 0; i < n; ++i) {
			for (int j = 0; j < n; ++j) Rows[i][j] *= scale[i] * scale[j];
			Rows[i][n] *= scale[i];
		}

		for (int col = 0; col < n; ++col) {
			int pivot = col;
			for (int r = col + 1; r < n; ++r)
				if (Math.Abs(Rows[r][col].value) > Math.Abs(Rows[pivot][col].value)) pivot = r;
			// The negated test also rejects a NaN pivot.
			if (!(Math.Abs(Rows[pivot][col].value) > relativePivotTolerance)) return false;
			// Each row is its own vector, so swapping the references is enough.
			if (pivot != col) (Rows[pivot], Rows[col]) = (Rows[col], Rows[pivot]);

			div(Rows[col], Rows[col][col], col);
			for (int r = 0; r < n; ++r) {
				if (r == col) continue;
				var f = Rows[r][col];
				if (f.value == 0) continue;
				// The pivot row is zero left of col, so only columns from col on change.
				Rows[r].subMul(f, Rows[col], col);
			}
		}
		for (int i = 0; i < n; ++i) {
			// Undoes the column scaling: x_i = s_i × y_i.
			solution[i] = Rows[i][n] * scale[i];
			// On false, solution may be partly filled. The rows are changed either way.
			if (!solution[i].IsFinite) return false;
		}
		return true;
	}
}
