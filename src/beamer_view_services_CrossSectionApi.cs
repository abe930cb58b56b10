using beamer.api;
using beamer.common.render;
using beamer.common_cs;
using beamer.model.crosssection;
using beamer.view.drawing;
using jalrofen.config;
using jalrofen.photoshop;
using System.Runtime.CompilerServices;

namespace beamer.view.services {
	static class CrossSectionApi {

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void loadSync() {}
	}
}
