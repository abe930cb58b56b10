using System.Collections.Generic;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.settings
{
	// The view's rows: its two titles, then a footer row of buttons side by side on the footer's color.
	internal partial class NumberFormattingSettingsView
	{
		const double rowHeight = 24;

		readonly List<PortableButton> footer = new List<PortableButton>();
		color footerColor;
		bool hasFooter;

		static PortableLabelView newPortableLabelView(string text)
		{
			var label = new PortableLabelView();
			label.textContent = text;
			return label;
		}

		static PortableButton newPortableButton(string text) => new PortableButton { text = text };

		/// <summary>Puts the view in front of the others (adding it when it is not in yet).</summary>
		void sendToFront(IPortableView view)
		{
			nativeInit(() => { });
			if (subviews.Remove(view))
				subviews.Add(view);
			else
				addSubviews(view);
		}

		void clearFooter() => footer.Clear();

		void appendToFooterColumns(PortableButton[] buttons)
		{
			foreach (var button in buttons)
			{
				footer.Add(button);
				sendToFront(button);
			}
			hasFooter = true;
			refreshFooterMeasure();
		}

		/// <summary>Lays the rows out and makes the view as high as they are.</summary>
		void refreshFooterMeasure()
		{
			if (nativeView == null)
				return;
			var w = frame.width;
			title1.frame = new rectangle(0, 0, w, rowHeight);
			title2.frame = new rectangle(0, rowHeight, w, rowHeight);
			for (int i = 0; i < footer.Count; i++)
				footer[i].frame = new rectangle(i * w / footer.Count, 2 * rowHeight, w / footer.Count, rowHeight);
			frame = new rectangle(frame.x, frame.y, w, (footer.Count > 0 ? 3 : 2) * rowHeight);
		}

		public override void paint(IGraphics g)
		{
			if (hasFooter)
				g.FillRectangle(new SolidBrush(footerColor), 0, 2 * rowHeight, frame.width, rowHeight);
			base.paint(g);
		}
	}
}
