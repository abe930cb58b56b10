/*
 * Shows the number-format setting as two title rows above a footer row of scientific and
 * engineering buttons, with the current choice first and in brand colors. Pressing a button stores
 * its type in notation, reports it through onSettingsModified and recolors both buttons.
 * onUpdateViewModel rewrites the second title using the user's formatter, and refreshFooterMeasure
 * places the three rows by hand at a fixed height, then sizes the view to fit them.
 */
using System;
using jalrofen.app;
using jalrofen.core.config;
using ixsavo.view.components;
using jalrofen.view;
using System.Collections.Generic;
using jalrofen.drawing;


namespace ixsavo.view.settings
{
	internal class NumberFormattingSettingsView : PortableGroupView
	{
		private const int MIN_SIG_FIGS = 3;
		private const int MAX_SIG_FIGS = 8;

		private user_context _userContext;
		private Action<number_display_formatting> _onSettingsModified;
		private PortableLabelView title1;
		private PortableLabelView title2;
		private PortableButton scientificButton;
		private PortableButton engineeringButton;
		private theme _theme;
		/// <summary>
		/// Written by the panel's receiveProps; its type sets the footer order, the button colors
		/// and the second title's wording.
		/// </summary>
		public number_display_formatting notation;

		public user_context userContext
		{
			set => _userContext = value;
		}

		public Action<number_display_formatting> onSettingsModified
		{
			set => _onSettingsModified = value;
		}

		public theme theme
		{
			set => _theme = value;
		}

		public override void create()
		{
			// sendToFront adds each title as a subview; the buttons are added later, when layout
			// puts them in the footer.
			title1 = newPortableLabelView("Number Format: "); sendToFront(title1);
			title2 = newPortableLabelView("number_display_formatting_2letters, 4 sig figs"); sendToFront(title2);
			scientificButton = newPortableButton("SCIENTIFIC");
			engineeringButton = newPortableButton("ENGINEERING");

			var stylesheet = _theme.tableCell();

			title1.stylesheet = stylesheet;
			title2.stylesheet = stylesheet;

			footerColor = _theme.tableSelection().backgroundColor;
			hasFooter = true;

			styleButtons();
			base.create();
		}

		public override void wireEvents()
		{
			engineeringButton.onRelease = (view) =>
				{
					notation.type = NotationTypes.engineering;
					// The activity assigns _onSettingsModified in its wireEvents; this reports the
					// change before the buttons are recolored.
					_onSettingsModified(notation);

					scientificButton.stylesheet.backgroundColor = _theme.textFieldColor;
					scientificButton.stylesheet.color = _theme.textColor;
					engineeringButton.stylesheet.backgroundColor = _theme.brandBackgroundColor;
					engineeringButton.stylesheet.color = _theme.embossedInverted().color;
				};

			scientificButton.onRelease = (view) =>
				{
					notation.type = NotationTypes.scientific;
					_onSettingsModified(notation);

					scientificButton.stylesheet.backgroundColor = _theme.brandBackgroundColor;
					scientificButton.stylesheet.color = _theme.embossedInverted().color;
					engineeringButton.stylesheet.backgroundColor = _theme.textFieldColor;
					engineeringButton.stylesheet.color = _theme.textColor;
				};
		}

		public override void unwireEvents()
		{
			engineeringButton.onRelease = null;
			scientificButton.onRelease = null;
		}

		public override void LayoutSubviews()
		{
			// The footer is rebuilt on each layout in the current type's order, so the chosen
			// button sits in the left column; a type matching neither case leaves hasFooter false
			// and no band painted.
			clearFooter();
			hasFooter = false;
			switch (notation.type)
			{
				case NotationTypes.engineering:
					appendToFooterColumns(new[] { engineeringButton, scientificButton });
					break;
				case NotationTypes.scientific:
					appendToFooterColumns(new[] { scientificButton, engineeringButton });
					break;
			}

			title1.stylesheet.font = PortableApplication.instance().fontManager.regularFontName;
			title1.stylesheet.color= _theme.textColor;
			title1.stylesheet.size = _theme.bodyFontPixels;
			title1.textContent = "Number Format";

			styleButtons();
			base.LayoutSubviews();
		}

		public override void onUpdateViewModel()
		{
			base.onUpdateViewModel();

			// Formatting 12345.6789 with the preferred formatter shows the user what the current
			// setting produces.
			var numberFormatter = _userContext.preferredNumberFormatter();
			var exampleNumber = 12345.6789;
			switch (notation.type)
			{
				case NotationTypes.engineering:
					title2.textContent = $"Engineering format, {numberFormatter.sigFigs} sigfigs, '{numberFormatter.format(exampleNumber)}'";
					break;
				case NotationTypes.scientific:
					title2.textContent = $"Scientific format, {numberFormatter.sigFigs} sigfigs, '{numberFormatter.format(exampleNumber)}'";
					break;
			}
			refreshFooterMeasure();

			// Any type other than scientific gets the engineering colors.
			if(notation.type == NotationTypes.scientific)
			{
				scientificButton.stylesheet.backgroundColor = _theme.brandBackgroundColor;
				scientificButton.stylesheet.color = _theme.embossedInverted().color;
				engineeringButton.stylesheet.backgroundColor = _theme.tableSelection().backgroundColor;
				engineeringButton.stylesheet.color = _theme.textColor;
			}
			else
			{
				engineeringButton.stylesheet.backgroundColor = _theme.brandBackgroundColor;
				engineeringButton.stylesheet.color = _theme.embossedInverted().color;
				scientificButton.stylesheet.backgroundColor = _theme.tableSelection().backgroundColor;
				scientificButton.stylesheet.color = _theme.textColor;
			}
		}

		private void styleButtons()
		{
			// Only the engineering button first gets a table-selection stylesheet; both are then
			// styled with no base style, so styleButton gives each the brand background and
			// border.
			System.Array.ForEach(new[] { (0, scientificButton), (1, engineeringButton) }, (item) =>
				{
					if (item.Item1 == 1)
					{
						item.Item2.stylesheet = _theme.tableSelection();
					}
					ApplicationSettingsPanel.styleButton(item.Item2, _theme, true);
				});
		}

		// The view's rows: its two titles, then a footer row of buttons side by side on the footer's color.
		const double rowHeight = 24;

		readonly List<PortableButton> footer = new List<PortableButton>();
		color footerColor;
		/// <summary>
		/// Set when buttons are appended; paint fills the footer band only while it is true.
		/// </summary>
		bool hasFooter;

		static PortableLabelView newPortableLabelView(string text)
		{
			var label = new PortableLabelView();
			label.textContent = text;
			return label;
		}

		static PortableButton newPortableButton(string text) => new PortableButton { text = text };

		/// <summary>Puts the view in front of the others (adding it when it is not in yet).</summary>
		void sendToFront(IPortableView view)
		{
			nativeInit(() => { });
			// Remove then Add moves a view already present to the end of subviews; a new view goes
			// through addSubviews.
			if (subviews.Remove(view))
				subviews.Add(view);
			else
				addSubviews(view);
		}

		void clearFooter() => footer.Clear();

		void appendToFooterColumns(PortableButton[] buttons)
		{
			foreach (var button in buttons)
			{
				footer.Add(button);
				sendToFront(button);
			}
			hasFooter = true;
			refreshFooterMeasure();
		}

		/// <summary>Lays the rows out and makes the view as high as they are.</summary>
		void refreshFooterMeasure()
		{
			// Nothing is placed until the native view exists.
			if (nativeView == null)
				return;
			var w = frame.width;
			title1.frame = new rectangle(0, 0, w, rowHeight);
			title2.frame = new rectangle(0, rowHeight, w, rowHeight);
			for (int i = 0; i < footer.Count; i++)
				footer[i].frame = new rectangle(i * w / footer.Count, 2 * rowHeight, w / footer.Count, rowHeight);
			// Three rows (72) with footer buttons, two (48) without.
			frame = new rectangle(frame.x, frame.y, w, (footer.Count > 0 ? 3 : 2) * rowHeight);
		}

		public override void paint(IGraphics g)
		{
			if (hasFooter)
				g.FillRectangle(new SolidBrush(footerColor), 0, 2 * rowHeight, frame.width, rowHeight);
			base.paint(g);
		}
	}
}
