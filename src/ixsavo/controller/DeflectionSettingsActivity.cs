using jalrofen.numerics;
using ixsavo.controller;
using ixsavo.model.api;
using ixsavo.view.settings;
using jalrofen.app;
using jalrofen.view;
using jalrofen.core.config;
using jalrofen.config;


namespace ixsavo.view.settings
{
	internal class DeflectionSettingsActivity : PortableController<ApplicationSettingsView>
	{
		private PersistenceService persistenceService =>
			DeflectionController.persistenceService();

		private document_settings_context? context
		{
			get;
			set;
		}

		private theme theme
		{
			get => userContext.activeDocument.theme;
		}

		public override void create()
		{
			this.view.theme = theme;
			this.view.panel.embedded = this.embedded;

			if (this.embedded)
			{
				this.view.userContext = view.panel.userContext = userContext;
			}
			else
			{
				this.view.userContext = userContext;
				this.view.onGoBack = LaunchController.dispatchBannerWelcome;
			}
		}

		public override void wireEvents()
		{
			this.view.panel.unitsView.onSettingsModified = flipMoment =>
				{
					persistenceService.markSettingsDirty();
					setFormatting(view.panel.unitsView.userUnits, null, flipMoment);
				};

			this.view.panel.numberFormattingSettingsView.onSettingsModified = notation =>
				{
					setFormatting(null, notation, null);
					persistenceService.markSettingsDirty();
				};
		}

		public override void unwireEvents()
		{
			this.view.panel.unitsView.onSettingsModified = null;
			this.view.panel.numberFormattingSettingsView.onSettingsModified = null;
		}

		public override void onUpdateViewModel()
		{
			view.panel.receiveProps(userContext.preferredUnits, userContext.numberDisplayNotation, userContext.flipMomentSign);
			this.view.updateViewModel();
		}

		public void setFormatting(LightweightUserUnitsFacade units, number_display_formatting? notation, bool? flipMoment)
		{
			if (units != null)
			{

				userContext.preferredUnits = units;
			}

			if (notation != null)
			{
				userContext.numberDisplayNotation = notation.Value;
			}

			if(flipMoment != null)
			{
				userContext.flipMomentSign = flipMoment.Value;
			}
		}
	}
}
