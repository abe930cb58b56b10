/*
 * Static holder for derived stylesheet values; blendRef has no setter, so only the class's own
 * initialisation can give it a value.
 */
using jalrofen.config;
using jalrofen.drawing;
using System.Runtime.CompilerServices;

namespace beamer.view.drawing {
	static class SectionStylesheetUtils {
		// derived properties
		public static color blendRef { [MethodImpl(MethodImplOptions.NoInlining)] get; }
	}
}
