/*
 * A scrolling panel that stacks the settings sections from the top down: upgrade placement, units,
 * number format and, unless embedded, sign convention. create reads userContext, theme and
 * embedded, so these are set first. LayoutSubviews sizes each section to the content width.
 * receiveProps and updateViews push user values in and refresh the sections. styleButton is a
 * shared helper that gives buttons a common look.
 */
using jalrofen.numerics;
using jalrofen.app;
using jalrofen.config;
using jalrofen.core.config;
using ixsavo.model.api;
using ixsavo.view.components;
using jalrofen.view;
using jalrofen.core;
using numeric_rect = jalrofen.drawing.rectangle;
using numeric_point = jalrofen.vectors.Vector;
using numeric_size = jalrofen.vectors.Vector;


namespace ixsavo.view.settings
{
	internal class ApplicationSettingsPanel : PortableVerticalScrollView
	{
		private user_context _userContext;
		public NumberFormattingSettingsView numberFormattingSettingsView;
		public SignConventionSettingsView signConventionSettingsView;
		public UnitSettingsView unitsView;
		private UpgradePlacementView placement;
		private theme _theme;
		private bool _embedded;

		public user_context userContext
		{
			set => _userContext = value;
		}

		public theme theme
		{
			set => _theme = value;
		}

		public bool embedded
		{
			set => _embedded = value;
		}

		private IPortableView[] children
		{
			get
			{
				if (_embedded)
				{
					return new IPortableView[] { placement, unitsView, numberFormattingSettingsView };
				}
				else
				{
					return new IPortableView[] { placement, unitsView, numberFormattingSettingsView, signConventionSettingsView };
				}
			}
		}

		public override void create()
		{
			base.create();
			// The placement view comes from the platform and is added at once; the other sections
			// are added during layout.
			placement = _userContext.platform().newUpgradePlacementView();
			scrollView.addSubview(placement);

			unitsView = new UnitSettingsView();
			unitsView.userContext = _userContext;
			unitsView.theme = _theme;

			numberFormattingSettingsView = new NumberFormattingSettingsView();
			numberFormattingSettingsView.userContext = _userContext;
			numberFormattingSettingsView.theme = _theme;
			// When embedded, the sign-convention view is never made and stays null, which
			// receiveProps checks for.
			if (!this._embedded)
			{
				signConventionSettingsView = new SignConventionSettingsView();
				signConventionSettingsView.userContext = _userContext;
				signConventionSettingsView.theme = _theme;
			}
		}

		public override void LayoutSubviews()
		{
			// Content width is the frame minus both side paddings and the scrollbar.
			var width = frame.width - scrollView.rightPadding - scrollView.leftPadding - scrollView.verticalScrollBar.width;
			var y = 100.0;
			// Each layout pass calls addSubview for every child and stacks them from y = 100,
			// centered at width / 2 and measured at the content width; e.g. sections 40 and 60
			// high leave y at 200.
			System.Array.ForEach(this.children, child =>
				{
					scrollView.addSubview(child);
					child.frame = new numeric_rect(numeric_point.Zero, width, child.measure().height_at_width(width));
					PortablePosition.relativeToPositionInParent(child, child.frame, anchor.CENTER_TOP, new numeric_point(width / 2, y));
					y = y + (double)child.frame.height;
				});

			// Scrollable height is the final y plus the top padding.
			scrollView.contentSize = new numeric_size(width, (y + this.geometry.padding.top));

			base.LayoutSubviews();
		}

		public static void styleButton(PortableButton button, theme theme, bool enabled, stylesheet? baseStyle = null)
		{
			var textStyle = theme.embossedInverted();
			textStyle.color = theme.textColor;
			textStyle.size = 13;
			textStyle.alignment = anchor.CENTER;
			// With no base style, the table-selection style gets the brand background and border;
			// a given base style goes to the state machine unchanged.
			var style = baseStyle ?? theme.tableSelection();
			button.cornerRadius = 6;
			if(baseStyle == null)
			{
				style.backgroundColor = theme.brandBackgroundColor;
				style.borderColor = theme.brandBorderColor;
				style.borderWidth = 1.0f;
			}
			button.stateMachine = new stylesheet_state_machine(baseStyle ?? style, textStyle, enabled, theme);
		}

		public void receiveProps(LightweightUserUnitsFacade userUnits, number_display_formatting notation, bool invertMomentSign)
		{
			unitsView.receiveProps(userUnits);
			numberFormattingSettingsView.notation = notation;

			if(signConventionSettingsView != null)
			{
				signConventionSettingsView.receiveProps(invertMomentSign);
			}
		}

		public void updateViews()
		{
			placement.updateViewModel();
			unitsView.updateViewModel();
			numberFormattingSettingsView.updateViewModel();
		}

		/// <summary>The panel scrolls its settings itself.</summary>
		PortableVerticalScrollView scrollView => this;
	}
}
