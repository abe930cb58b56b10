/*
 * Static holder for the plots' arrow grid size of 20 and a private hook that takes a plot's
 * minimum and maximum by reference.
 */
using System.Runtime.CompilerServices;

using jalrofen.vectors;
using jalrofen.drawing;
using jalrofen.numerics;

using beamer.common.render;
using beamer.common.math;

using ixsavo.view.eurocodes;

namespace ixsavo.view.design.diagrams
{
	static class PlotRenderingHelper
	{
		const int ARROW_GRID_SIZE = 20;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		static void adjustMaxMinForPlot (ref NumericValue min, ref NumericValue max)
		{

		}
	}
}
