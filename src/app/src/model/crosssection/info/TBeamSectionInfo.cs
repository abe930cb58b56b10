using System.Runtime.CompilerServices;

using jalrofen.numerics;

using beamer.db;
using beamer.model.crosssection;
using beamer.model.db;
using beamer.model.parser;

namespace beamer.crosssection.info {
	/// <summary>
	/// T-beam entry that uses the depth, web and flange accessors from WebFlangeSectionInfo
	/// unchanged.
	/// </summary>
	internal class TBeamSectionInfo : WebFlangeSectionInfo {
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public TBeamSectionInfo() {
		}
	}
}
