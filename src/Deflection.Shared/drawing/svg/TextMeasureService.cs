using System.IO;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace jalrofen.drawing.svg
{
	public class TextMeasureService
	{
		readonly Dictionary<char, character_measurement> characterMeasurements;
		public readonly double averageHeight;
		readonly double averageWidth;

		public string fontFileName { [MethodImpl(MethodImplOptions.NoInlining)]
get; }

		public TextMeasureService(double averageWidth, double averageHeight)
		{
		}

		public TextMeasureService(string fontFileName, Stream stream)
		{
		}
	}
}
