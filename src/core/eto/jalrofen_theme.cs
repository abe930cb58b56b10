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
			set
			{
			}
		}

		public theme navigationButtonsTheme
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
	}

	struct color_scale
	{
		private color leftValue;
		private color centerValue;
		private color rightValue;

		public color left
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public color center
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public color right
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
	}

	struct theme
	{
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
			set
			{
			}
		}

		public stylesheet iconStyle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public color solidBackground
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public sub_theme none
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public sub_theme highlighted
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public sub_theme selected
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public sub_theme selectedSubtle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public sub_theme selectedHighlighted
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public sub_theme accent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public sub_theme clickable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public sub_theme subtle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public sub_theme grayedOut
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public sub_theme error
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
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
			set
			{
			}
		}

		public color background
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
	}
}
