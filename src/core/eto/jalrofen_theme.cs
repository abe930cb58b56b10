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
using System;
using System.Collections.Generic;
using beamer.model.crosssection;
using jalrofen.view;
using jalrofen.numerics;
using ixsavo.model.design;
using System.Linq;
using ixsavo.view.crosssections.library;
using System.Globalization;

namespace jalrofen.core.config
{
	/// <summary>
	/// A struct, so each assignment copies it. In a default value menuCustomizations is null and
	/// both flags are false.
	/// </summary>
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

		/// <summary>
		/// Null unless set, so read it with a null check.
		/// </summary>
		public string[] menuCustomizations { get; set; }

		public bool menuAnimationsEnabled { get; set; }
	}

	/// <summary>
	/// Three colours for the left, centre and right of a scale. In a default value all three are
	/// the default colour.
	/// </summary>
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

	/// <summary>
	/// A struct: passing or returning a theme copies every field. Setting a property on a copy
	/// leaves the original unchanged.
	/// </summary>
	struct theme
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

		/// <summary>The screen's own background: the solid background.</summary>
		public color primaryBackgroundColor => solidBackground;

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
				// The backing field is nullable, so an unset override still yields a colour. For
				// example, a default theme returns (253, 253, 253) here. Once set, the value is
				// kept, and there is no way back to the fallback short of a fresh theme.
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

        /// <summary>No override: the screens' current theme applies.</summary>
        public static theme None => default;
        /// <summary>
        /// Compares every field with a default theme, including the nullable overrides and
        /// auto-property backing fields. Setting any one of them, even to the fallback colour,
        /// makes this false.
        /// </summary>
        public bool isDefault => Equals(default(theme));

		// What the design cards' labels and numeric fields are styled with (BracingCard, MaterialCardView).
		/// <summary>The style of a card's labels.</summary>
		public stylesheet label_style1 { get; set; }

		/// <summary>The font of a card's body text and numeric fields.</summary>
		public Font body_text_style { get; set; }

		/// <summary>The colors of a card's numeric fields.</summary>
		public stylesheet numeric_text_field_color_scheme1 { get; set; }

		/// <summary>The font of an editable card's labels (the limits card).</summary>
		public Font editableFont { get; set; }

		/// <summary>The style of the material card's labels and inputs.</summary>
		public stylesheet puckUI { get; set; }

		/// <summary>The style of a label that asks for attention (an overridden strength, in career mode).</summary>
		public stylesheet careerAttention { get; set; }

		/// <summary>The color of the material card's icons and separators.</summary>
		public color PuckColor { get; set; }

		/// <summary>
		/// Method form of PuckColor for callers that want a call. It returns the same value.
		/// </summary>
		public color puckColor() => PuckColor;

		/// <summary>The colors of an enabled control: this theme's.</summary>
		public theme enabledColors() => this;

		// What the frame editor and its tool panel use of the theme.
		static event Action<LightweightUserUnitsFacade> sharedUnitsChanged;
		static event Action<number_display_formatting> notationSettingsChanged;
		static event Action<bool> flippedCodesChanged;

		/// <summary>The user's units, notation or moment sign changed (the app's theme tells every view).</summary>
		public event Action<LightweightUserUnitsFacade> onSharedUnitsChanged { add { sharedUnitsChanged += value; } remove { sharedUnitsChanged -= value; } }
		/// <summary>
		/// These accessors write to static events. Subscribing through any theme, even a copy or
		/// the default one, joins one shared list. Subscribers stay referenced until they
		/// unsubscribe.
		/// </summary>
		public event Action<number_display_formatting> onNotationSettingsChanged { add { notationSettingsChanged += value; } remove { notationSettingsChanged -= value; } }
		public event Action<bool> onFlippedCodesChanged { add { flippedCodesChanged += value; } remove { flippedCodesChanged -= value; } }

		public double space => 8;
		public double labelHeight => 22;

		public void stylize<N>(ViewRole role, APortableView<N> view) where N : class, INativeView
		{
			// Bar is checked first, so a Bar that is also a LabelButtonUIViewEx gets only its
			// background. Other views are left as they are.
			if (role == ViewRole.Bar)
				view.backgroundColor = bg;
			else if (view is LabelButtonUIViewEx button)
				button.TextColor = role == ViewRole.ToolIndicatorActive ? accentColor : textColor;
		}

		// The frame editor's members: plain, hovered (bright or unfocused) and selected (focused).
		public stroke_style nudgable => new stroke_style { stroke = textColor, fill = bg };
		/// <summary>
		/// bright and focused share the accent stroke. focused differs by its bgAccentColor fill,
		/// and focusedStrokeWidth gives its width.
		/// </summary>
		public stroke_style bright => new stroke_style { stroke = accentColor, fill = bg };
		public stroke_style unfocused => new stroke_style { stroke = iconColor, fill = bg };
		public stroke_style focused => new stroke_style { stroke = accentColor, fill = bgAccentColor };
		public double focusedStrokeWidth => 3;

		// The palettes the load editor (LoadEditView) colours its controls with: the accent, and the colour that
		// stands out against it (the background's).
		public theme_palette primaryPalette => new theme_palette(accentColor);
		/// <summary>
		/// Built from bg, so it changes with the background and not the accent.
		/// </summary>
		public theme_palette contrastPalette => new theme_palette(bg);

        // What the home screen's cards are drawn with: the light and dark schemes, the card's outline, and the units
        // and density of a design's volume and mass caption.
        public static theme light => Themes.ColorSchemeDefault;

        /// <summary>
        /// Only these five fields are set; the rest keep their defaults. The diagram colour
        /// overrides stay unset, so they still return the fixed fallbacks above.
        /// </summary>
        public static theme dark => new theme {
            bg = colors.Black,
            bgActive = colors.DarkSlateGray,
            textColor = colors.White,
            accentColor = colors.DodgerBlue,
            iconColor = colors.LightGray,
        };

        // The card's outline colour.
        public color defaultGroupBoxStroke => textColor.Equals(colors.White) ? new color(0x3A, 0x3A, 0x3C) : new color(0xD1, 0xD1, 0xD6);

        public unit_info_data volumeUnits => VolumeUnits.Meter;

        /// <summary>
        /// One tonne is 1000 kg. For example, 0.01 m3 of steel at 7850 kg/m3 is 78.5 kg, or 0.0785
        /// t.
        /// </summary>
        public unit_info_data massUnits => new unit_info_data { key = new unit_info { nameId = "t" }, legacyLongId = "tonnes", legacyShortId = "t", ReferenceConversion = 1000 };

        // The density (kg/m3) a design's mass is worked out with: steel's.
        public double materialDensity => 7850;

        // How a card's design takes its stored section: none here.
        public sectionSetter sectionSetter => null;

        // The working dimensions a template design starts from.
        public section_preferences workingConstructor() => new user_context().preferences_section;

        /// <summary>
        /// Follows defaultGroupBoxStroke, so separators change with the card outline.
        /// </summary>
        public color list_separator => defaultGroupBoxStroke;
        public color headings => textColor;

        /// <summary>The background the summary's panels are drawn on.</summary>
        public color workingBackground => bg;
        /// <summary>
        /// Both operators use Equals, so two themes are equal only when every field matches,
        /// including the unset overrides.
        /// </summary>
        public static bool operator ==(theme a, theme b) => a.Equals(b);
        public static bool operator !=(theme a, theme b) => !a.Equals(b);

        /// <summary>A theme given as the item's colours per state (background, label, icon); it is the theme whose none, highlighted and selected states have them.</summary>
        public class android
        {
            /// <summary>
            /// A class. Converting a null reference throws when its fields are read.
            /// </summary>
            public one_or_many color_item, color_item_label, color_item_icon;

            /// <summary>
            /// Only none, highlighted, selected and the icon style are filled. Every other state
            /// stays at its default, and only the icon's passive colour is kept.
            /// </summary>
            public static implicit operator theme(android t) => new theme
            {
                none = new sub_theme { background = t.color_item.passive, foreground = t.color_item_label.passive },
                highlighted = new sub_theme { background = t.color_item.hover, foreground = t.color_item_label.hover },
                selected = new sub_theme { background = t.color_item.selected, foreground = t.color_item_label.selected },
                iconStyle = new jalrofen.config.stylesheet { ForegroundColor = t.color_item_icon.passive },
            };
        }

        public color GraphAxisColor => textColor;
        public color GraphButtonVisited => bg;
        public color GraphButtonNotVisited => accentColor;

        /// <summary>
        /// Read from the grayedOut state. On a theme that never set it, this is the default colour.
        /// </summary>
        public color disabled => grayedOut.foreground;

        // The home toolbar's colours: the background, the text, inactive text, the blue circle, disabled text.
        public color BackgroundColor => bg;
        public color TextColor => textColor;
        public color TextInactiveColor => iconColor;
        public color CircleColor => accentColor;
        /// <summary>
        /// Fixed LightGray for every theme. It does not follow grayedOut the way disabled does.
        /// </summary>
        public color DisabledColor => colors.LightGray;

        // The home preview's plot buttons: the secondary background, and its text in the input labels' colour.
        public color SecondaryBackgroundColor => secondaryBackgroundColor;
        public color SecondaryTextColor => inputLabelTextColor;
        public color primary => accentColor;
        public color listItemBorder => list_separator;
        public color navBarBackground => uiBackgroundColor;
        public color looseBackground => bg;
        public color actionablesEnabled => accentColor;
        // The material list's cells: the selected cell's background (the active one) and the others' (the panel's).
        public theme @base => this;
        /// <summary>
        /// Returns a copy of this struct, not a reference to it.
        /// </summary>
        public theme content => this;
        public color unit_active => bgActive;
        public color panel => bg;

		// What the shape editor and its stress plots are drawn with: the panel behind them, the section's shape,
		// the shear (blue) and bending (teal) curves, and red where a limit is passed.
		public color uiBackgroundColor => bg;
		public color plotViewShapeColor => colors.LightSteelBlue;
		public color shearStressLineColor => colors.SteelBlue;
		public color shearStressPlotFillColor => colors.LightSteelBlue;
		public color bendingStressLineColor => colors.Teal;
		public color bendingStressPlotFillColor => colors.PaleTurquoise;
		public color shearStressPlotViolationColor => colors.Red;
		public color bendingStressPlotViolationColor => colors.Red;
		public color shearStressPlotShapeViolationColor => colors.IndianRed;
		public color shearStressPlotFillViolationColor => colors.MistyRose;
		public color bendingStressPlotFillViolationColor => colors.MistyRose;
		/// <summary>The curves' line widths: plain, and where a limit is passed.</summary>
		public double plotViewLine => 1;
		/// <summary>
		/// Twice the plain width, so passed limits stand out.
		/// </summary>
		public double plotViewViolatedLine => 2;
		// What the diagram cards' plots are drawn with (DiagramViewWithLimits): the curve's fill, its line and zero axis, the labels of its extremes.
		public color plotFillColor => new color(197, 217, 222);
		public color plotLineColor => new color(185, 185, 185);
		public color plotLabelColor => new color(153, 153, 153);

		// What the numpad's ruler and buttons are drawn with (NumpadStyles): colors and sizes, sizes as fractions of the control's height.
		public color bg, bgActive, textColor, errorColor, accentColor, iconColor, shadow, fgColor, activeFgColor, fgAccentColor, bgAccentColor, stripColor,
			highlightTextColor, highlightIconColor, highlightBgColor, highlightBgActive, highlightFgColor;
		/// <summary>
		/// With SizeFromIndependent these hold fractions of the control's height. Without it they
		/// are used as they stand.
		/// </summary>
		public dimension borderThickness, borderRadius, width, height, spacing, spacingLeft, fontSize, gridSpacing, gridThickness, iconFontSize, fieldWidth;
		public ratioDimension gridDimension;

		/// <summary>Flags for <see cref="apply2"/>: the ruler's grid style; a style the native view draws; sizes taken from the control's height.</summary>
		public const int __RulerGrid = 1, IsNativeStyle = 2, SizeFromIndependent = 4;

		/// <summary>The stylesheet of this theme for a control <paramref name="referenceHeight"/> high (with SizeFromIndependent, sizes are fractions of it).</summary>
		public stylesheet apply2(int flags, double referenceHeight = 100)
		{
			// For example, fontSize 0.14 with flags 4 and referenceHeight 100 gives 14. With flags
			// 0 it gives 0.14.
			double px(dimension d) => (flags & SizeFromIndependent) != 0 ? d.value * referenceHeight : d.value;
			// Flags combine bitwise. For example, 5 means both the ruler grid and sizes taken from
			// the height.
			return new stylesheet {
				BackgroundColor = bg,
				ForegroundColor = textColor,
				SoftForegroundColor = (flags & __RulerGrid) != 0 ? stripColor : iconColor,
				Font = new Font("", px(fontSize)),
				Border = new Pen { Color = fgColor, Width = px(borderThickness) },
				cornerRadius = px(borderRadius),
			};
		}
	}

	/// <summary>
	/// A foreground and background pair for one state. A default value has both colours at their
	/// default.
	/// </summary>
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
