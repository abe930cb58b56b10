/*
 * Holds the options PlotView reads when it draws a diagram's texture and captions.
 * lineFillTextureEnabled gates the whole texture. The positive and negative flags keep or drop
 * each tick by the sign of the curve there. lineFillTextureArrowHeads adds arrowheads at the grid
 * points. subcaptionColor sets the subcaption's brush in renderCaptions.
 */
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
		/// <summary>
		/// Backing fields for the properties below; every flag starts false, so a new PlotSettings
		/// draws no texture.
		/// </summary>
		bool textureEnabled, texturePositive, textureNegative, textureArrowHeads;
		string positiveSuffixText, negativeSuffixText;
		color subcaptionColorValue;

		public bool lineFillTextureEnabled {[MethodImpl(MethodImplOptions.NoInlining)] get { return textureEnabled; } [MethodImpl(MethodImplOptions.NoInlining)] set { textureEnabled = value; } }
		public bool lineFillTexturePositive {[MethodImpl(MethodImplOptions.NoInlining)] get { return texturePositive; } [MethodImpl(MethodImplOptions.NoInlining)] set { texturePositive = value; } }
		public bool lineFillTextureNegative {[MethodImpl(MethodImplOptions.NoInlining)] get { return textureNegative; } [MethodImpl(MethodImplOptions.NoInlining)] set { textureNegative = value; } }
		public bool lineFillTextureArrowHeads {[MethodImpl(MethodImplOptions.NoInlining)] get { return textureArrowHeads; } [MethodImpl(MethodImplOptions.NoInlining)] set { textureArrowHeads = value; } }

		public string positiveSuffix {[MethodImpl(MethodImplOptions.NoInlining)] set {  } }
		public string negativeSuffix {[MethodImpl(MethodImplOptions.NoInlining)] set {  } }

		/// <summary>
		/// Read each time the captions are drawn, so a change shows at the next redraw.
		/// </summary>
		public color subcaptionColor {[MethodImpl(MethodImplOptions.NoInlining)] get { return subcaptionColorValue; } [MethodImpl(MethodImplOptions.NoInlining)] set { subcaptionColorValue = value; } }

		/// <summary>The lines the plot draws (the stress diagrams ask for the tangential stress).</summary>
		public PlotLineType[] seriesTypes { get; set; }
	}
}
