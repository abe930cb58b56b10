using System.Collections.Generic;
using beamer.model;
using beamer.model.db;
using beamer.model.render;

namespace beamer.db {
	internal class IndustryShapeTypeMappingUtils {
		public static readonly IndustryShapeTypeMappingUtils Instance = new IndustryShapeTypeMappingUtils();

		private readonly HashSet<string> supportedTypes;
	}
}
