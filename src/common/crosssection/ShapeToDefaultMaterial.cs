/*
 * Declares an empty internal static class in the material namespace.
 */
using beamer.crosssection.info;

namespace beamer.material {
	internal static class ShapeToDefaultMaterial {
	}
}
