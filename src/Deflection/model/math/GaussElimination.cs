using System;

namespace ixtaro.framer
{
	class GaussElimination
	{
		/* Solves the square system held in an augmented matrix (last column: right-hand side); returns the unknowns. */
		public double[] solve(double[][] matrix)
		{
			var n = matrix.Length;
			var scale = new double[n];
			for( int iRow = 0; iRow < n; ++iRow) {
				scale[iRow] = Math.Abs(matrix[iRow][iRow]);
			}
			this.forward(matrix);
			var x = new double[n];
			for( int iRow = n - 1; iRow >= 0; --iRow) {
				var sum = matrix[iRow][n];
				for( int iCol = iRow + 1; iCol < n; ++iCol) {
					sum -= matrix[iRow][iCol] * x[iCol];
				}
				if (Math.Abs(matrix[iRow][iRow]) <= 1e-12 * scale[iRow])
				throw new InvalidOperationException("The frame is a mechanism: its stiffness matrix is singular.");
				x[iRow] = sum / matrix[iRow][iRow];
			}
			return x;
		}

		private void forward(double[][] matrix)
		{
			/* Initialize the index of the pivot column. */
			int k = -1;

			double epsilon=1e-20;
			/* Loop over the rows/pivots from the top to the bottom */
			for( int pivot = 0; pivot < matrix.Length && k < matrix[0].Length; ++pivot) {
				/* partial pivoting: bring up the row with the largest entry in column k */
				var best = pivot;
				do {
					k += 1;
					best = pivot;
					for( int iRow = pivot + 1; iRow < matrix.Length && k < matrix[0].Length; ++iRow) {
						if (Math.Abs(matrix[iRow][k]) > Math.Abs(matrix[best][k]))
						best = iRow;
					}
				} while(k < matrix[0].Length && Math.Abs(matrix[best][k]) < epsilon);

				if (k == matrix[0].Length)
				continue;

				var swap = matrix[pivot];
				matrix[pivot] = matrix[best];
				matrix[best] = swap;

				/* perform the elimination step */ 
				for( int iRow = pivot + 1; iRow < matrix.Length; ++iRow) {
					var Multiplier = matrix[iRow][k] / matrix[pivot][k];
					for( int iCol = 0; iCol < matrix[0].Length; ++iCol) {
						matrix[iRow][iCol] -= matrix[pivot][iCol] * Multiplier;
					}
				}
			}
		}
	}
}
