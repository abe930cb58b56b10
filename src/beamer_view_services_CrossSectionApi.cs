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

		/// <summary>
		/// Loads the section tables shipped with the program into the shared section search service, once.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void loadSync() {
			// Repeat calls return here without loading again.
			if (beamer.db.SectionSearchService.instance != null)
				return;
			var search = new beamer.db.SectionSearchService();
			search.loadSync(beamer.db.SectionSearchService.defaultResourceFiles);
			// Published only after loading returns, so readers never see a half-filled service. If
			// loading throws, the instance stays null and the next call tries again.
			beamer.db.SectionSearchService.instance = search;
		}
	}
}
