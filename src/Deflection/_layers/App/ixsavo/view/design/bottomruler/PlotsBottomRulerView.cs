/*
 * Draws a text ruler under the design plots from a plain model of labels. Two labels sit at the
 * frame's left and right edges. Two more are placed where the plots show the model's
 * interpolatedLeft and interpolatedRight, by mapping those values through the DiagramsView's x
 * range onto the frame's width. An optional caption sits at the top-left. draw only reads the
 * model and draws nothing until one is set.
 */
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
			if (model == null) return;

			var font = new Font("", 11);
			var brush = new SolidBrush(colors.Black);
			// Labels are centred vertically on this line, halfway down the frame.
			var mid = frame.y + frame.height / 2;
			// Maps a place along the beam to screen x in a straight line: with xMin 0, xSpan 10,
			// frame.x 100 and width 500, x 4 gives 100 + 0.4 × 500 = 300. With no view, or a span
			// of zero or less, every mapped label falls on the frame's left edge.
			System.Func<double, double> screenX = x => view != null && view.xSpan > 0 ? frame.x + (x - view.xMin) / view.xSpan * frame.width : frame.x;

			// The beam's ends at the far sides, the selected range's ends (places along the beam) where the plots show them, the caption on the left.
			g.DrawString(model.leftMostLabel ?? "", font, brush, frame.x, mid, HorizontalAlignment.Left, VerticalAlignment.Center);
			g.DrawString(model.rightMostLabel ?? "", font, brush, frame.x + frame.width, mid, HorizontalAlignment.Right, VerticalAlignment.Center);
			g.DrawString(model.leftLabel ?? "", font, brush, screenX(model.interpolatedLeft), mid, HorizontalAlignment.Center, VerticalAlignment.Center);
			g.DrawString(model.rightLabel ?? "", font, brush, screenX(model.interpolatedRight), mid, HorizontalAlignment.Center, VerticalAlignment.Center);
			// The caption is drawn only while displayAboluteScale is set, hanging below the
			// frame's top edge.
			if (model.displayAboluteScale)
				g.DrawString(model.leftCaption ?? "", font, brush, frame.x, frame.y, HorizontalAlignment.Left, VerticalAlignment.Below);
		}
	}

	class PlotsBottomRulerViewModel
	{
		/// <summary>
		/// Backing fields for the properties below; draw writes a null label as an empty string.
		/// </summary>
		string leftText, rightText, leftMostText, rightMostText;
		bool absoluteScale;
		string leftCaptionText;
		
		public string leftLabel { [MethodImpl(MethodImplOptions.NoInlining)] get { return leftText; } [MethodImpl(MethodImplOptions.NoInlining)] set { leftText = value; } }
		public string rightLabel { [MethodImpl(MethodImplOptions.NoInlining)] get { return rightText; } [MethodImpl(MethodImplOptions.NoInlining)] set { rightText = value; } }

		public string leftMostLabel { [MethodImpl(MethodImplOptions.NoInlining)] get { return leftMostText; } [MethodImpl(MethodImplOptions.NoInlining)] set { leftMostText = value; } }
		public string rightMostLabel { [MethodImpl(MethodImplOptions.NoInlining)] get { return rightMostText; } [MethodImpl(MethodImplOptions.NoInlining)] set { rightMostText = value; } }

		/// <summary>
		/// These must be in the same x units as the DiagramsView's xMin and xSpan, because draw
		/// maps them through that range.
		/// </summary>
		public double interpolatedLeft = 0;
		public double interpolatedRight = 0;

		public bool displayAboluteScale { [MethodImpl(MethodImplOptions.NoInlining)] get { return absoluteScale; } [MethodImpl(MethodImplOptions.NoInlining)] set { absoluteScale = value; } }
		
		public string leftCaption { [MethodImpl(MethodImplOptions.NoInlining)] get { return leftCaptionText; } [MethodImpl(MethodImplOptions.NoInlining)] set { leftCaptionText = value; } }

		/// <summary>The user's units the ruler is written in, and whether it is drawn.</summary>
		public jalrofen.config.LightweightUserUnitsFacade userUnits;
		public bool render = true;
	}
}
