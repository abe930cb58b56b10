namespace jalrofen.structure
{
	namespace Solvers
	{
		partial class Simplex
		{
			/// <summary>The function the simplex minimises, at a point.</summary>
			public delegate double Function(double[] x);

			/// <summary>The point held in row <paramref name="row"/> of the simplex.</summary>
			double[] Column(double[,] p, int row)
			{
				var x = new double[x0.Length];
				for (int i = 0; i < x.Length; i++)
				{
					x[i] = p[row, i];
				}
				return x;
			}
		}
	}
}
