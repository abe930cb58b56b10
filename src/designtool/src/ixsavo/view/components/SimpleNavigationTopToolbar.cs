using System;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.app;
using jalrofen.core.config;

namespace ixsavo.view.components
{
	/// <summary>A screen's top bar with a back button (the material library's).</summary>
	class SimpleNavigationTopToolbar : APortableView
	{
		/// <summary>The bar's back button: <see cref="onDown"/> runs when it is pressed.</summary>
		public class back_button_view : RoundButtonUIViewEx
		{
			public Action onDown { set { onClick = value == null ? null : (Action<IPortableView>)(_ => value()); } }
		}

		public readonly back_button_view back_button = new back_button_view { Text = "<" };

		bool _enableSafeArea;
		/// <summary>Whether the bar leaves the window's safe area (its title bar) free above its button.</summary>
		public bool enableSafeArea { set { _enableSafeArea = value; invalidate(); } }

		/// <summary>The color of the bar's button.</summary>
		public color tintColor { set { back_button.TextColor = value; } }

		string _title;
		/// <summary>The title the bar shows centered.</summary>
		public string title { set { _title = value; invalidate(); } }

		public override void paint(IGraphics g)
		{
			base.paint(g);
			if (!string.IsNullOrEmpty(_title))
				g.DrawString(_title, new Font("", 13), new SolidBrush(back_button.TextColor), frame.width / 2, frame.height / 2, HorizontalAlignment.Center, VerticalAlignment.Center);
		}

		/// <summary>The bar's height.</summary>
		public double height => frame.height;

		public override void create()
		{
			base.create();
			addSubviews(back_button);
		}

		public override void LayoutSubviews()
		{
			var top = _enableSafeArea ? 20 : 0;
			var side = Math.Max(0, frame.height - top);
			back_button.frame = new rectangle(0, top, side, side);
			base.LayoutSubviews();
		}

		// The bar as the settings screen sets it up: its user, its colors from the theme, what going back does, its title's label.
		public user_context userContext { get; set; }

		public theme theme { set { tintColor = value.textColor; } }

		public Action onGoBack { set { back_button.onDown = value; } }

		public readonly PortableLabelView titleLabel = new PortableLabelView();
	}
}
