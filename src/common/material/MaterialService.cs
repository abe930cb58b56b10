using System.Runtime.CompilerServices;
using beamer.model.material;

namespace beamer.material {
	internal static class MaterialService {
	}
}
