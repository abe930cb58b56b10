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

namespace jalrofen.view
{
	/// <summary>The point of a view that is placed (PortablePosition) or that its text keeps to.</summary>
	enum anchor { LEFT_TOP, CENTER_TOP, CENTER }
}

namespace ixsavo.view.settings
{
	/// <summary>Where a control's text sits in it.</summary>
	enum Alignment { MIDDLE_LEFT, MIDDLE_CENTER, MIDDLE_RIGHT }

	/// <summary>The side a label's text starts from.</summary>
	enum TextDirection { Left, Right }

	static class PortablePosition
	{
		/// <summary>Gives the view the size of <paramref name="rect"/>, its anchor point at <paramref name="position"/> in its parent.</summary>
		public static void relativeToPositionInParent(IPortableView view, rectangle rect, anchor a, jalrofen.vectors.Vector position)
		{
			var x = a == anchor.LEFT_TOP ? position.x : position.x - rect.width / 2;
			var y = a == anchor.CENTER ? position.y - rect.height / 2 : position.y;
			view.frame = new rectangle(x, y, rect.width, rect.height);
		}
	}

	/// <summary>How much room a view takes.</summary>
	struct view_measure
	{
		readonly IPortableView view;

		public view_measure(IPortableView view) { this.view = view; }

		/// <summary>Its frame's height, or down to its lowest subview's bottom; nothing while it is not made.</summary>
		public double height => view.nativeView == null ? 0 : view.subviews.Aggregate(view.frame.height, (h, s) => Math.Max(h, s.frame.y + s.frame.height));

		/// <summary>Its height once laid out at <paramref name="width"/>.</summary>
		public double height_at_width(double width)
		{
			if (view.nativeView == null)
				return 0;
			var f = view.frame;
			view.frame = new rectangle(f.x, f.y, width, f.height);
			view.onLayoutSubviews();
			return height;
		}
	}

	/// <summary>The spacing a settings view keeps inside its edges.</summary>
	struct view_geometry
	{
		public Padding padding;
	}

	/// <summary>A button's looks: normal in the base style with the text's color and font (grayed out when disabled), pressed in the theme's highlight.</summary>
	class stylesheet_state_machine
	{
		public readonly stylesheet normal, highlighted;

		public stylesheet_state_machine(stylesheet style, text_style text, bool enabled, theme theme)
		{
			normal = style;
			normal.ForegroundColor = enabled ? text.color : theme.grayedOut.foreground;
			normal.Font = new Font(text.font, text.size);
			highlighted = normal;
			highlighted.BackgroundColor = theme.highlighted.background;
			highlighted.ForegroundColor = theme.highlighted.foreground;
		}
	}

	/// <summary>The right, middle and left segments of a row of toggle buttons.</summary>
	class PortableToggleRightButton : PortableButton { }
	class PortableToggleMidButton : PortableButton { }
	class PortableToggleLeftButton : PortableButton { }

	/// <summary>Heights and spacing of the settings rows.</summary>
	static class uiSizing
	{
		public static double getButtonHeight() => 24;
		public static double getSpacingBetweenRows() => 6;
	}

	/// <summary>On the Mac the settings are a screen of the main window, never a dialog.</summary>
	static class jalrofenApp
	{
		public static bool IsDialog => false;
	}

	/// <summary>The platform's fonts and group box spacing.</summary>
	class platform_preferences
	{
		public static readonly platform_preferences current = new platform_preferences();
		public Font DefaultFont => new Font(Platform.Current?.IG?.FontFamily, 13);
		public Font RegularFont => new Font(Platform.Current?.IG?.FontFamily, 15);
		public double GroupBoxBottomPadding => 8;
	}

	/// <summary>What the units settings show of a measurement type: its name, whether it is one, the unit that stands for it.</summary>
	struct measurement_type_info
	{
		public string capitalizedName;
		public bool hasMeasurementTypeEnum;
		public unit_info unitType;
	}

	static class MeasureTypeExtensions
	{
		public static measurement_type_info getInfo(MeasurementType type)
		{
			var words = Regex.Replace(type.ToString(), "(?<!^)([A-Z])", " $1");
			return new measurement_type_info {
				capitalizedName = words.Substring(0, 1).ToUpper() + words.Substring(1).ToLower(),
				hasMeasurementTypeEnum = type != MeasurementType.None,
				unitType = UnitConversions.unitsByType.TryGetValue(type, out var units) ? units[0].key : unit_info._null
			};
		}

		public static measurement_type_info GetInfo(this MeasurementType type) => getInfo(type);

		/// <summary>The value the text names: a unit by its id, an enum member by its name (case, spaces and marks aside); else the default.</summary>
		public static T BestMatch<T>(this string text)
		{
			string key(string s) => new string((s ?? "").Where(char.IsLetterOrDigit).ToArray()).ToLowerInvariant();
			var all = (typeof(T) == typeof(unit_info) ? Units.UnitInfoDataByUnit.Keys.Select(u => (object)u)
				: typeof(T).IsEnum ? Enum.GetValues(typeof(T)).Cast<object>() : Enumerable.Empty<object>()).ToArray();
			var match = all.FirstOrDefault(c => c.ToString() == text) ?? all.FirstOrDefault(c => key(c.ToString()) == key(text));
			return match == null ? default : (T)match;
		}
	}

	/// <summary>The user's design conventions: the moment sign convention, kept in the user's settings.</summary>
	class design_constraints
	{
		public struct option { public bool value; }

		public option invertMomentSign => new option { value = new user_context().flipMomentSign };

		public bool tryReadInvertMomentSignFromString(string text)
		{
			if (text != "yes" && text != "no")
				return false;
			var context = new user_context();
			context.flipMomentSign = text == "yes";
			return true;
		}
	}

	// The members the settings views use in the forms they name them.
	static class settings_view_extensions
	{
		static readonly string[] imperialMarks = { "ft", "in", "yd", "lb", "kip", "psi", "ksi" };

		extension(IPortableView view)
		{
			/// <summary>The text of a label or button.</summary>
			public string text
			{
				get => view switch { PortableButton b => b.text, LabelButtonUIViewEx b => b.Text, _ => null };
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
				set => view.frame = new rectangle(value[0], value[1], value[2], value[3]);
			}

			/// <summary>Where the view's text sits.</summary>
			public Alignment alignment
			{
				set
				{
					var align = value == Alignment.MIDDLE_LEFT ? jalrofen.view.controls.Alignment.Left : value == Alignment.MIDDLE_RIGHT ? jalrofen.view.controls.Alignment.Right : jalrofen.view.controls.Alignment.Center;
					switch (view)
					{
						case PortableLabelView label: label.TextAlignment = (PTextAlignment)(int)align; break;
						case PortableButton button: button.NormalStyle.TextAlignment = align; break;
						case APortableView other: other.PrimaryStyle = other.PrimaryStyle.text_align(align); break;
					}
				}
			}

			public view_geometry geometry => new view_geometry { padding = new Padding(8) };

			public view_measure measure() => new view_measure(view);

			/// <summary>The view and every view in it show their model again.</summary>
			public void updateViewModel()
			{
				view.onUpdateViewModel();
				foreach (var subview in view.getSubviewsForDFS())
					subview.onUpdateViewModel();
			}
		}

		extension(PortableLabelView label)
		{
			public TextDirection direction { set => label.TextAlignment = value == TextDirection.Left ? PTextAlignment.left : PTextAlignment.right; }
		}

		extension(APortableView view)
		{
			public INativeView nativeControl => view.nativeView;
		}

		extension(INativeView control)
		{
			public string toolTip { set { if (control is AppKit.NSView native) native.ToolTip = value; } }
		}

		extension(PortableButton button)
		{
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
			/// <summary>Adds the view unless it is in already.</summary>
			public void addSubview(IPortableView child)
			{
				if (!view.subviews.Contains(child))
					view.addSubviews(child);
			}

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
			public text_style tableCell() => new text_style { font = Platform.Current?.IG?.FontFamily, color = theme.textColor, size = theme.bodyFontPixels };
			public text_style embossedInverted() => new text_style { font = Platform.Current?.IG?.FontFamily, color = theme.bg, size = theme.bodyFontPixels, alignment = anchor.CENTER };
			public stylesheet tableSelection() => new stylesheet { BackgroundColor = theme.bgActive, ForegroundColor = theme.textColor };

			public void styleButton(PortableButton button, bool selected) => button.applyTheme(theme, theme.tableSelection(), null, selected);

			public void styleSelectedButton(APortableView button, bool selected)
			{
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

			public UnitFamily GetUnitSystem() => units.nameId != null && imperialMarks.Any(units.nameId.Contains) ? UnitFamily.Imperial : UnitFamily.Metric;
		}

		extension(UnitFamily family)
		{
			public string GetName() => family.ToString();
		}
	}
}
