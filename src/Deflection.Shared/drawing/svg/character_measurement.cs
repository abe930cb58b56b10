/*
 * One character's width and height, in ems when TextMeasureService fills them from a font's
 * metrics.
 */
using System.Runtime.CompilerServices;

namespace jalrofen.drawing.svg
{
	struct character_measurement
	{
		public double width { [MethodImpl(MethodImplOptions.NoInlining)]
get; [MethodImpl(MethodImplOptions.NoInlining)]
set; }
		public double height { [MethodImpl(MethodImplOptions.NoInlining)]
get; [MethodImpl(MethodImplOptions.NoInlining)]
set; }
	}
}
