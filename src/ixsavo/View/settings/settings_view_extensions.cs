/*
 * Extension members give the settings views the names they use for toolkit members of views,
 * labels, buttons, native controls, scroll views, themes, the user context, fonts and units. Most
 * of them forward directly. The text and alignment members pick their target with a type switch,
 * so one name covers labels, buttons and label buttons, and they leave a view of any other type as
 * it is. The theme helpers build text styles at a fixed 13 pixel body size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using jalrofen.app;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.view;
using ixsavo.view.components;

namespace ixsavo.view.settings
{
	// The members the settings views use in the forms they name them.
	static class settings_view_extensions
	{
		/// <summary>
		/// Substrings whose presence in a unit's name id makes GetUnitSystem report Imperial.
		/// </summary>
		static readonly string[] imperialMarks = { "ft", "in", "yd", "lb", "kip", "psi", "ksi" };

		extension(IPortableView view)
		{
			/// <summary>The text of a label or button.</summary>
			public string text
			{
				// Cases are tried in order; a view that matches none reads as null.
				get => view switch { PortableLabelView l => l.textContent, PortableButton b => b.text, LabelButtonUIViewEx b => b.Text, _ => null };
				set
				{
					switch (view)
					{
						case PortableLabelView label: label.textContent = value; break;
						case PortableButton button: button.text = value; break;
						case LabelButtonUIViewEx button: button.Text = value; break;
					}
				}
			}

			/// <summary>The frame as {x, y, width, height}.</summary>
			public double[] bounds
			{
				get => new[] { view.frame.x, view.frame.y, view.frame.width, view.frame.height };
				// Needs at least four values, in the getter's order x, y, width, height.
				set => view.frame = new rectangle(value[0], value[1], value[2], value[3]);
			}

			/// <summary>Where the view's text sits.</summary>
			public Alignment alignment
			{
				set
				{
					// MIDDLE_LEFT maps to Left and MIDDLE_RIGHT to Right; MIDDLE_CENTER, and any
					// other value, maps to Center.
					var align = value == Alignment.MIDDLE_LEFT ? jalrofen.view.controls.Alignment.Left : value == Alignment.MIDDLE_RIGHT ? jalrofen.view.controls.Alignment.Right : jalrofen.view.controls.Alignment.Center;
					switch (view)
					{
						// Labels take a PTextAlignment, reached through the toolkit alignment's
						// integer value, so the two enums' numbering must agree.
						case PortableLabelView label: label.TextAlignment = (PTextAlignment)(int)align; break;
						case PortableButton button: button.NormalStyle.TextAlignment = align; break;
						// Any other APortableView gets its primary style run through text_align
						// and stored back.
						case APortableView other: other.PrimaryStyle = other.PrimaryStyle.text_align(align); break;
					}
				}
			}

			public view_geometry geometry => new view_geometry { padding = new Padding(8) };

			public view_measure measure() => new view_measure(view);

			/// <summary>The view and every view in it show their model again.</summary>
			public void updateViewModel()
			{
				// The view itself updates first, then each view that getSubviewsForDFS lists, in
				// that order.
				view.onUpdateViewModel();
				foreach (var subview in view.getSubviewsForDFS())
					subview.onUpdateViewModel();
			}
		}

		extension(PortableLabelView label)
		{
			public TextDirection direction { set => label.TextAlignment = value == TextDirection.Left ? PTextAlignment.left : PTextAlignment.right; }
		}

		extension(INativeView control)
		{
			// Only an AppKit NSView takes the tooltip; any other control ignores it.
			public string toolTip { set { if (control is AppKit.NSView native) native.ToolTip = value; } }
			/// <summary>The native view's layer (its NSView's, made layer-backed).</summary>
			public CoreAnimation.CALayer layer { get { var native = (AppKit.NSView)control; native.WantsLayer = true; return native.Layer ??= new CoreAnimation.CALayer(); } }
		}

		extension(PortableButton button)
		{
			// Returns by reference, so changes made through it land in the button's NormalStyle.
			public ref stylesheet stylesheet => ref button.NormalStyle;
			public Action<IPortableView> onRelease { set => button.Action = value; }
			public double cornerRadius { set => button.NormalStyle.cornerRadius = value; }
			public double preferredWidth { get => button.SizeWidth; set => button.SizeWidth = value; }
			public stylesheet_state_machine stateMachine
			{
				set
				{
					button.NormalStyle = value.normal;
					button.HighlightedStyle = value.highlighted;
					button.invalidate();
				}
			}
		}

		extension(PortableVerticalScrollView view)
		{
			public double leftPadding => view.geometry.padding.left;
			public double rightPadding => view.geometry.padding.right;
			/// <summary>The vertical scroller (the Mac's legacy scroller is 15 wide).</summary>
			public (double width, double height) verticalScrollBar => (15, view.nativeView == null ? 0 : view.frame.height);
		}

		extension(theme theme)
		{
			public double bodyFontPixels => 13;
			public color textFieldColor => theme.bg;
			public color brandBackgroundColor => theme.accentColor;
			public color brandBorderColor => theme.accentColor;
			// Both styles use the platform font family, which is null when no platform or IG is
			// current, at bodyFontPixels in the theme's colours.
			public text_style tableCell() => new text_style { font = Platform.Current?.IG?.FontFamily, color = theme.textColor, size = theme.bodyFontPixels };
			public text_style embossedInverted() => new text_style { font = Platform.Current?.IG?.FontFamily, color = theme.bg, size = theme.bodyFontPixels, alignment = anchor.CENTER };
			public stylesheet tableSelection() => new stylesheet { BackgroundColor = theme.bgActive, ForegroundColor = theme.textColor };

			public void styleButton(PortableButton button, bool selected) => button.applyTheme(theme, theme.tableSelection(), null, selected);

			public void styleSelectedButton(APortableView button, bool selected)
			{
				// Marks the selection first, then styles by type: a PortableButton goes through
				// styleButton, and a LabelButtonUIViewEx gets the theme's selected colours
				// whatever the flag; any other view is only marked.
				button.setSelected(selected);
				if (button is PortableButton portableButton)
					theme.styleButton(portableButton, selected);
				else if (button is LabelButtonUIViewEx labelButton)
				{
					labelButton.selected_BackgroundColor = theme.selected.background;
					labelButton.selected_TextColor = theme.selected.foreground;
				}
			}

			public void styleNativeControl(INativeView control)
			{
				if (control != null)
					control.backgroundColor = theme.bg;
			}
		}

		extension(user_context context)
		{
			public Platform platform() => Platform.Current;
			public design_constraints designConstraints => new design_constraints();
			// Only marks the settings dirty, and does nothing when PersistenceService.Default is
			// null.
			public void saveDesignConstraints() => PersistenceService.Default?.markSettingsDirty();
		}

		extension(Platform platform)
		{
			public UpgradePlacementView newUpgradePlacementView() => new UpgradePlacementView();
		}

		extension(Font font)
		{
			/// <summary>The line height.</summary>
			public double height => font.Size * 1.25;
		}

		extension(unit_info units)
		{
			/// <summary>The row label of the unit's measurement type.</summary>
			public string measurement => MeasureTypeExtensions.getInfo(units.measurementType ?? MeasurementType.None).capitalizedName + ":";

			// For example, nameId "psi" contains a mark and gives Imperial, "kN" contains none and
			// gives Metric, and a null nameId gives Metric.
			public UnitFamily GetUnitSystem() => units.nameId != null && imperialMarks.Any(units.nameId.Contains) ? UnitFamily.Imperial : UnitFamily.Metric;
		}

		extension(UnitFamily family)
		{
			// The enum member's name, such as Imperial or Metric.
			public string GetName() => family.ToString();
		}
	}
}
