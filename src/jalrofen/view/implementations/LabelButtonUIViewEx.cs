using System;
using jalrofen.drawing;
using System.IO;
using System.Linq;
using jalrofen.core.config;

namespace jalrofen.view
{
	/// <summary>
	/// A button drawn by the portable layer: its background (drawBackgroundHandler), then its image or its text
	/// in the middle. A click on it, while enabled, calls onClick.
	/// </summary>
	class LabelButtonUIViewEx : APortableView
	{
		public Action<IPortableView> onClick;

		/// <summary>The click, as the frame editor's tool panel names it.</summary>
		public event Action<IPortableView> MouseDown { add { onClick += value; } remove { onClick -= value; } }
		/// <summary>The click, as the frame editor names it.</summary>
		public event Action<IPortableView> tap { add { onClick += value; } remove { onClick -= value; } }

		string _text;
		public string Text { get{return _text;} set{_text = value; invalidate();} }
		public string label { set{Text = value;} }

		/// <summary>Where the text starts, from the left edge (the library's database buttons).</summary>
		public double textMargin { set{textX = value;} }

		Font _textFont = new Font("", 13);
		public Font TextFont { get{return _textFont;} set{_textFont = value; invalidate();} }

		color _textColor = colors.Black;
		public color TextColor { get{return _textColor;} set{_textColor = value; invalidate();} }

		color _backgroundColor = colors.Transparent;
		public color BackgroundColor { get{return _backgroundColor;} set{_backgroundColor = value; invalidate();} }

		color? _selected_TextColor;
		public color selected_TextColor { set{_selected_TextColor = value; invalidate();} }

		color? _selected_BackgroundColor;
		public color selected_BackgroundColor { set{_selected_BackgroundColor = value; invalidate();} }

		bool _isEnabled = true;
		public bool isEnabled { get{return _isEnabled;} set{_isEnabled = value; invalidate();} }

		/// <summary>Whether the button takes a click (isEnabled).</summary>
		public override bool enabled { get{return isEnabled;} set{isEnabled = value;} }

		/// <summary>
		/// The color the background is filled with now: the selected one while selected.
		/// </summary>
		protected color currentBackgroundColor { get{return isSelected && _selected_BackgroundColor != null ? _selected_BackgroundColor.Value : _backgroundColor;} }

		protected color currentTextColor { get{return isSelected && _selected_TextColor != null ? _selected_TextColor.Value : _textColor;} }

		public override void trigger()
		{
			if (!_isEnabled)
				return;
			if (onClick != null)
				onClick(this);
			base.trigger();
		}

		public override void paint(IGraphics g)
		{
			drawBackgroundHandler(g);

			var w = frame.Width;
			var h = frame.Height;
			if (!string.IsNullOrEmpty(_text))
			{
				g.DrawString(_text, _textFont, new SolidBrush(currentTextColor), w / 2, h / 2, HorizontalAlignment.Center, VerticalAlignment.Center);
			}
			drawForegroundHandler(g);

			base.paint(g);
		}

		protected virtual void drawBackgroundHandler(IGraphics g)
		{
			g.FillRectangle(new SolidBrush(currentBackgroundColor), 0, 0, frame.Width, frame.Height);
		}

		/// <summary>Applies a style (its font and colours) to the button.</summary>
		public void mixin(Action<LabelButtonUIViewEx> style) => style(this);

		/// <summary>
		/// Draws over the button's image or text (after them, before the subviews); a plain button draws nothing more.
		/// </summary>
		protected virtual void drawForegroundHandler(IGraphics g)
		{
		}

        /// <summary>The frame's parts, each set alone.</summary>
        public double X { get => frame.x; set => frame = new rectangle(value, frame.y, frame.width, frame.height); }
        public double Y { get => frame.y; set => frame = new rectangle(frame.x, value, frame.width, frame.height); }
        public new double Width { get => frame.width; set => frame = new rectangle(frame.x, frame.y, value, frame.height); }
        public new double Height { get => frame.height; set => frame = new rectangle(frame.x, frame.y, frame.width, value); }

        UIImage _icon;
        /// <summary>An icon drawn at the button's left, in its text colour.</summary>
        public UIImage Icon
        {
            get => _icon;
            set
            {
                _icon = value;
                Paint = g => { var side = Math.Min(frame.height, 16); _icon?.tinted(TextColor).draw(g, new rectangle(4, (frame.height - side) / 2, side, side)); };
            }
        }
	}
}
