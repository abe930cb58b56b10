using System;

namespace ixtaro.framer
{
	class GaussElimination
	{
		/* Reduces the augmented matrix in place until each row holds one unknown: its last column is then the solution. */
		public void solve(double[][] matrix)
		{
			this.forward(matrix);
			this.backward(matrix);
		}

		private void backward(double[][] matrix)
		{
			double epsilon=1e-20;
			/* Loop over the rows/pivots from the bottom to the top */
			for( int pivot = matrix.Length - 1; pivot >= 0; --pivot) {
				/* the pivot column is the row's first entry that is not zero */
				int k = 0;
				while(k < matrix.Length && Math.Abs(matrix[pivot][k]) < epsilon) {
					k += 1;
				}

				if (k == matrix.Length)
				continue;

				/* scale the pivot to one, then clear its column in the rows above */
				var pivotValue = matrix[pivot][k];
				for( int iCol = 0; iCol < matrix[0].Length; ++iCol) {
					matrix[pivot][iCol] /= pivotValue;
				}
				for( int iRow = 0; iRow < pivot; ++iRow) {
					var Multiplier = matrix[iRow][k];
					for( int iCol = 0; iCol < matrix[0].Length; ++iCol) {
						matrix[iRow][iCol] -= matrix[pivot][iCol] * Multiplier;
					}
				}
			}
		}

		private void forward(double[][] matrix)
		{
			/* Initialize the index of the pivot column. */
			int k = -1;

			double epsilon=1e-20;
			/* Loop over the rows/pivots from the top to the bottom */
			for( int pivot = 0; pivot < matrix.Length && k < matrix[0].Length; ++pivot) {
				do {
					k += 1;
				} while(k < matrix[0].Length && Math.Abs(matrix[pivot][k]) < epsilon);

				if (k == matrix[0].Length)
				continue;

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
