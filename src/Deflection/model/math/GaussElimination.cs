using System;

namespace ixtaro.framer
{
	class GaussElimination
	{
		/// <summary>
		/// Reduces the matrix in place toward row-echelon form without row swaps. k only moves
		/// forward, skipping columns whose entry in the pivot row is below epsilon. A row with no
		/// such column is skipped.
		/// </summary>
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
