using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.vectors;

using ixsavo.view.eurocodes;
using ixsavo.view.design.diagrams;

using caption_style=jalrofen.core.config.theme.plot_label_style_category;

namespace ixsavo.view.design.bottomruler
{
	class PlotsBottomRulerView
	{
		public rectangle frame;
		public PlotsBottomRulerViewModel model;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void draw (IGraphics g, DiagramsView view)
		{

		}
	}

	class PlotsBottomRulerViewModel
	{
		string leftText, rightText, leftMostText, rightMostText;
		bool absoluteScale;
		string leftCaptionText;
		
		public string leftLabel { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string rightLabel { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

		public string leftMostLabel { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string rightMostLabel { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

		public double interpolatedLeft = 0;
		public double interpolatedRight = 0;

		public bool displayAboluteScale { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		
		public string leftCaption { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	}
}
