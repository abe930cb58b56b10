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

		// The colours the diagram cards ask for (DiagramView): set ones win, else the program's own colours
		// (the light theme's panel white, text grey and dark, the divider grey of the limit badge).
		private color? secondaryBackgroundColorValue;
		private color? inputLabelTextColorValue;
		private color? inputTextColorValue;
		private color? valueMissingColorValue;
		private color? valueMissingTextColorValue;

		public color secondaryBackgroundColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return secondaryBackgroundColorValue ?? new color(253, 253, 253);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				secondaryBackgroundColorValue = value;
			}
		}

		public color inputLabelTextColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return inputLabelTextColorValue ?? new color(105, 105, 105);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				inputLabelTextColorValue = value;
			}
		}

		public color inputTextColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return inputTextColorValue ?? new color(51, 51, 51);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				inputTextColorValue = value;
			}
		}

		public color valueMissingColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return valueMissingColorValue ?? new color(201, 201, 201);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				valueMissingColorValue = value;
			}
		}

		public color valueMissingTextColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return valueMissingTextColorValue ?? new color(255, 255, 255);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				valueMissingTextColorValue = value;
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
