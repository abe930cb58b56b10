using System.Runtime.CompilerServices;

using jalrofen.numerics;
using jalrofen.vectors;
using jalrofen.drawing;

using beamer.common.render;

using ixsavo.model;
using ixsavo.model.analytical_models;
using ixsavo.model.analytical_models.cross_section;
using ixsavo.model.frame;
using ixsavo.model.plots;
using ixsavo.view.eurocodes;

namespace ixsavo.view.design.diagrams
{
	class PlotSettings
	{
		bool textureEnabled, texturePositive, textureNegative, textureArrowHeads;
		string positiveSuffixText, negativeSuffixText;
		color subcaptionColorValue;

		public bool lineFillTextureEnabled {[MethodImpl(MethodImplOptions.NoInlining)] set {  } }
		public bool lineFillTexturePositive {[MethodImpl(MethodImplOptions.NoInlining)] set {  } }
		public bool lineFillTextureNegative {[MethodImpl(MethodImplOptions.NoInlining)] set {  } }
		public bool lineFillTextureArrowHeads {[MethodImpl(MethodImplOptions.NoInlining)] set {  } }

		public string positiveSuffix {[MethodImpl(MethodImplOptions.NoInlining)] set {  } }
		public string negativeSuffix {[MethodImpl(MethodImplOptions.NoInlining)] set {  } }

		public color subcaptionColor {[MethodImpl(MethodImplOptions.NoInlining)] set {  } }
	}
}
