using jalrofen.widgets;
using jalrofen.geom;
using jalrofen.drawing;
using jalrofen.app;
using System.Runtime.CompilerServices;
using jalrofen.log;
using jalrofen.ui;
using jalrofen.platform;
using reportable = System.Object;
using jalrofen.config;
using jalrofen.io;

namespace jalrofen.core.config
{
	struct activity_props
	{
		private bool showStatusBarValue;

		private theme navigationButtonsThemeValue;

		public bool showStatusBar
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return showStatusBarValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				showStatusBarValue = value;
			}
		}

		public theme navigationButtonsTheme
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return navigationButtonsThemeValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				navigationButtonsThemeValue = value;
			}
		}

		public string[] menuCustomizations { get; set; }

		public bool menuAnimationsEnabled { get; set; }
	}

	struct color_scale
	{
		private color leftValue;
		private color centerValue;
		private color rightValue;

		public color left
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return leftValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				leftValue = value;
			}
		}

		public color center
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return centerValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				centerValue = value;
			}
		}

		public color right
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return rightValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				rightValue = value;
			}
		}
	}

	partial struct theme
	{
		/// <summary>The categories of plot label styles (PlotsBottomRulerView names it as caption_style).</summary>
		public enum plot_label_style_category { }
		private stylesheet baseStyleValue;
		private stylesheet iconStyleValue;
		private color solidBackgroundValue;

		private sub_theme noneValue;
		private sub_theme highlightedValue;
		private sub_theme selectedValue;
		private sub_theme selectedSubtleValue;

		private sub_theme selectedHighlightedValue;
		private sub_theme accentValue;
		private sub_theme clickableValue;
		private sub_theme subtleValue;
		private sub_theme grayedOutValue;
		private sub_theme errorValue;

		public stylesheet baseStyle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return baseStyleValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				baseStyleValue = value;
			}
		}

		public stylesheet iconStyle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return iconStyleValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				iconStyleValue = value;
			}
		}

		public color solidBackground
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return solidBackgroundValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				solidBackgroundValue = value;
			}
		}

		public sub_theme none
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return noneValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				noneValue = value;
			}
		}

		public sub_theme highlighted
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return highlightedValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				highlightedValue = value;
			}
		}

		public sub_theme selected
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return selectedValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				selectedValue = value;
			}
		}

		public sub_theme selectedSubtle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return selectedSubtleValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				selectedSubtleValue = value;
			}
		}

		public sub_theme selectedHighlighted
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return selectedHighlightedValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				selectedHighlightedValue = value;
			}
		}

		public sub_theme accent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return accentValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				accentValue = value;
			}
		}

		public sub_theme clickable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return clickableValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				clickableValue = value;
			}
		}

		public sub_theme subtle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return subtleValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				subtleValue = value;
			}
		}

		public sub_theme grayedOut
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return grayedOutValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				grayedOutValue = value;
			}
		}

		public sub_theme error
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return errorValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				errorValue = value;
			}
		}
	}

	struct sub_theme
	{
		private color foregroundValue;
		private color backgroundValue;

		public color foreground
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return foregroundValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				foregroundValue = value;
			}
		}

		public color background
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return backgroundValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				backgroundValue = value;
			}
		}
	}
}
