using System.Runtime.CompilerServices;

using jalrofen.numerics;

using beamer.db;
using beamer.model.crosssection;
using beamer.model.db;
using beamer.model.parser;

namespace beamer.crosssection.info {
	internal class RoundPipeSectionInfo : ShapeInfo {
		public value_with_units OutsideDiameter { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; }

		public value_with_units InsideDiameter { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; }

		private value_with_units thickness { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; }

		private value_with_units inferredInsideDiameter { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; }

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public RoundPipeSectionInfo() {
		}
	}
}
