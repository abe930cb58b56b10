using AppKit;
using jalrofen.drawing;

namespace jalrofen.view
{
	class RoundButtonUIViewEx : LabelButtonUIViewEx
	{
		private readonly double circlePadding = 6;

		bool _on;
		/// <summary>Whether the button is toggled on (the material card's self-weight button).</summary>
		public bool on { get { return _on; } set { _on = value; invalidate(); } }

		/// <summary>Called with the button when it is clicked (onClick).</summary>
		public System.Action<IPortableView> onTouchUpInside { get { return onClick; } set { onClick = value; } }
		
		protected override void drawBackgroundHandler (IGraphics g)
		{
			if(!isEnabled)
			return;
			// A disabled button draws no background. An enabled one fills a rectangle inset 6 on
			// each side: a 40x30 frame gives 28x18 at (6,6).
			g.FillRectangle(new SolidBrush(currentBackgroundColor), circlePadding, circlePadding, Frame.Width - (2* circlePadding), Frame.Height - (2* circlePadding));
		}

		// What the load editor (LoadEditView) sets on its ellipsis button.
		public void setSize(double width, double height)
		{
			var b = bounds;
			// The first two entries of bounds are kept; only the last two are replaced.
			bounds = new[] { b[0], b[1], width, height };
		}

		public color Background { set => BackgroundColor = value; }

		public color foreColor { set => TextColor = value; }

		public void setForeground(color color) => TextColor = color;
		public void setBackground(color color) => BackgroundColor = color;

		/// <summary>Shows the icon glyph as the button's text.</summary>
		public void setImage(string glyph) => Text = glyph;
		public string Image { set => setImage(value); }

		/// <summary>Whether the button takes clicks; whether it slides along x when toggled.</summary>
		public bool toggleEnabled { get => isEnabled; set => isEnabled = value; }
		public bool toggleTranslateX { get; set; }

		RoundButtonUISettings _setting;

		public RoundButtonUISettings setting
		{
			get { return _setting; }
			set
			{
				_setting = value;
				// A null setting sets Text to null. Only secondary mode changes the background;
				// other modes keep the current one.
				Text = value?.text;
				if (value?.mode == RoundButtonUIMode.secondary) BackgroundColor = jalrofen.drawing.colors.Transparent;
			}
		}

		/// <summary>What a touch on the button runs (its click, as the shape editor's rotate button names it).</summary>
		public System.Action<IPortableView> onTouchesDown { set { onClick = value; } }

		/// <summary>Ends a touch passed on by the view that draws the button (the shape editor, in its coordinates): one on the button clicks it.</summary>
		public new void touchesEnded(touch_args args) { if (frame.IntersectsWith(new rectangle(args.location.x, args.location.y, 0, 0))) trigger(); }
	}
}
