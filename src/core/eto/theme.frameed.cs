using System;
using jalrofen.app;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.view;

namespace jalrofen.view
{
	/// <summary>What a view stands for, which sets the colours <see cref="jalrofen.core.config.theme.stylize"/> gives it.</summary>
	enum ViewRole { Bar, ToolIndicatorActive, ToolIndicatorInactive }
}

namespace jalrofen.core.config
{

	/// <summary>A line's colour, and the fill of the shape it closes.</summary>
	struct stroke_style
	{
		public color stroke, fill;
		public Pen pen() => new Pen(stroke, 1);
	}

	// What the frame editor and its tool panel use of the theme.
	partial struct theme
	{
		static event Action<LightweightUserUnitsFacade> sharedUnitsChanged;
		static event Action<number_display_formatting> notationSettingsChanged;
		static event Action<bool> flippedCodesChanged;

		/// <summary>The user's units, notation or moment sign changed (the app's theme tells every view).</summary>
		public event Action<LightweightUserUnitsFacade> onSharedUnitsChanged { add { sharedUnitsChanged += value; } remove { sharedUnitsChanged -= value; } }
		public event Action<number_display_formatting> onNotationSettingsChanged { add { notationSettingsChanged += value; } remove { notationSettingsChanged -= value; } }
		public event Action<bool> onFlippedCodesChanged { add { flippedCodesChanged += value; } remove { flippedCodesChanged -= value; } }

		public double space => 8;
		public double labelHeight => 22;

		public void stylize<N>(ViewRole role, APortableView<N> view) where N : class, INativeView
		{
			if (role == ViewRole.Bar)
				view.backgroundColor = bg;
			else if (view is LabelButtonUIViewEx button)
				button.TextColor = role == ViewRole.ToolIndicatorActive ? accentColor : textColor;
		}

		// The frame editor's members: plain, hovered (bright or unfocused) and selected (focused).
		public stroke_style nudgable => new stroke_style { stroke = textColor, fill = bg };
		public stroke_style bright => new stroke_style { stroke = accentColor, fill = bg };
		public stroke_style unfocused => new stroke_style { stroke = iconColor, fill = bg };
		public stroke_style focused => new stroke_style { stroke = accentColor, fill = bgAccentColor };
		public double focusedStrokeWidth => 3;
	}
}
