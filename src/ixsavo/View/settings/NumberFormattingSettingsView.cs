using System;
using jalrofen.app;
using jalrofen.core.config;
using ixsavo.view.components;
using jalrofen.view;


namespace ixsavo.view.settings
{
	internal partial class NumberFormattingSettingsView : PortableGroupView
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

			title1.stylesheet.font = Platform.Current?.IG?.FontFamily;
			title1.stylesheet.color= _theme.textColor;
			title1.stylesheet.size = _theme.bodyFontPixels;
			title1.textContent = "Number Format";

			styleButtons();
			base.LayoutSubviews();
		}

		public override void onUpdateViewModel()
		{
			base.onUpdateViewModel();

			var numberFormatter = _userContext.preferredNumberFormatter();
			var exampleNumber = 12345.6789;
			switch (notation.type)
			{
				case NotationTypes.engineering:
					title2.textContent = $"Engineering format, {numberFormatter.significantFigures} sigfigs, '{numberFormatter.format(exampleNumber)}'";
					break;
				case NotationTypes.scientific:
					title2.textContent = $"Scientific format, {numberFormatter.significantFigures} sigfigs, '{numberFormatter.format(exampleNumber)}'";
					break;
			}
			refreshFooterMeasure();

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
			System.Array.ForEach(new[] { (0, scientificButton), (1, engineeringButton) }, (item) =>
				{
					if (item.Item1 == 1)
					{
						item.Item2.stylesheet = _theme.tableSelection();
					}
					ApplicationSettingsPanel.styleButton(item.Item2, _theme, true);
				});
		}
	}
}
