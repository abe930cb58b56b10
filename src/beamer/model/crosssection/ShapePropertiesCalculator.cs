using System;
using System.Runtime.CompilerServices;

using jalrofen.drawing;
using jalrofen.numerics;

using beamer.model.parser;

using UI.Controller;
using UI.Controller.Core;
using UI.Models.Rendering;
using UI.Widgets;

namespace beamer.crosssection {
	internal static class ShapePropertiesCalculator {
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private static void assertClosedPath(point[] path) {
			bool borkenPath = false;
			for (int i = 0; i < path.Length - 1; i++)
				borkenPath |= path[i] == path[i + 1];

			if (borkenPath)
				throw new ArgumentException("Input path is broken!");
		}
	}
}
