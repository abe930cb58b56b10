/*
 * Starts a simplex minimiser: Initialize builds the first simplex around the start point x0 and
 * evaluates the objective F at each vertex, using Column to copy a vertex out of the point table.
 * Both x0 and F are read there, so they must be set before the call. SMALL_VALUE and TOLERANCE are
 * constants; the other step and iteration fields are public and can be changed per instance.
 */
using System;
using System.Runtime.CompilerServices;
using jalrofen.vectors;

namespace jalrofen.structure
{
	namespace Solvers
	{
		partial class Simplex
		{
			Function F;
			double[] x0;
			public double STEP_BACK = 0.2;
			public double STEP_SLOW = 0.4;
			public double STEP_FAST = 0.6;
			public double? INITIAL_STEP = null;
			const double SMALL_VALUE = 1e-10;
			public int MAX_ITERATIONS = 150;
			public double THRESHOLD_ITERATION = 50;
			readonly double TOLERANCE = Math.Sqrt(double.Epsilon);

			[MethodImpl(MethodImplOptions.NoInlining)]
			void Initialize(double initialStep, out double[,] p, out double[] y)
			{
				int iii, iij;
				p = new double[x0.Length + 1, x0.Length + 1];
				y = new double[x0.Length + 1];

				for (iii = 0; iii < x0.Length; iii++)
				{
					p[0, iii] = x0[iii];
				}

				y[0] = F(x0);

				for (iij = 1; iij <= x0.Length; iij++)
				{
					int iik;
					for (iik = 0; iik < x0.Length; iik++)
					{
						if (iij - 1 == iik)
						{
							p[iij, iik] = x0[iik] + initialStep;
						}
						else
						{
							p[iij, iik] = x0[iik];
						}
					}
					y[iij] = F(Column(p, iij));
				}
			}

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
