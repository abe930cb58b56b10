/*
 * Runs the settings screen. wireEvents hooks each settings section so a change marks stored
 * settings dirty and writes the new value into the user context through setFormatting.
 * viewWillAppear lays the panel out, then pushes the user's units, notation and moment-sign choice
 * into the views.
 */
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

		/// <summary>Whether the settings show inside another screen (without the sign convention and back button).</summary>
		public bool embedded { get; set; }

		private theme theme
		{
			get => jalrofen.view.controls.Singleton.inst.ixsavoTheme;
		}

		public override void create()
		{
			// Puts this activity in a static field of UnitSettingsView; a later activity's create
			// replaces it.
			UnitSettingsView.g_settingsActivity = this;
			this.view.theme = theme;
			this.view.create();
			this.view.panel.embedded = this.embedded;

			if (this.embedded)
			{
				// In the embedded case the panel also gets the user context directly; otherwise
				// the back action pops this activity.
				this.view.userContext = view.panel.userContext = userContext;
			}
			else
			{
				this.view.userContext = userContext;
				this.view.onGoBack = this.pop;
			}
		}

		public override void wireEvents()
		{
			this.view.panel.unitsView.settingsModified = units =>
				{
					persistenceService.markSettingsDirty();
					// Only units are passed, so setFormatting leaves notation and moment sign
					// alone.
					setFormatting(units, null, null);
				};

			this.view.panel.signConventionSettingsView.onSettingsModified = flipMoment =>
				{
					persistenceService.markSettingsDirty();
					// A sign change also passes the units view's current units along with the
					// flag.
					setFormatting(view.panel.unitsView.userUnits, null, flipMoment);
				};

			this.view.panel.numberFormattingSettingsView.onSettingsModified = notation =>
				{
					setFormatting(null, notation, null);
					persistenceService.markSettingsDirty();
					// Only a notation change refreshes the views at once, so the title and buttons
					// show the new format.
					onUpdateViewModel();
				};
		}

		public override void unwireEvents()
		{
			this.view.panel.unitsView.settingsModified = null;
			this.view.panel.signConventionSettingsView.onSettingsModified = null;
			this.view.panel.numberFormattingSettingsView.onSettingsModified = null;
		}

		/// <summary>The screen shows the user's settings once laid out (the units view makes its buttons in its first layout).</summary>
		public override void viewWillAppear()
		{
			this.view.panel.onLayoutSubviews();
			onUpdateViewModel();
		}

		public override void onUpdateViewModel()
		{
			view.panel.receiveProps(userContext.preferredUnits, userContext.numberDisplayNotation, userContext.flipMomentSign);
			this.view.updateViewModel();
		}

		public void setFormatting(LightweightUserUnitsFacade units, number_display_formatting? notation, bool? flipMoment)
		{
			// A null argument leaves that setting unchanged; e.g. setFormatting(null, notation,
			// null) changes only the notation.
			if (units != null)
			{

				_userContext.preferredUnits = units;
			}

			if (notation != null)
			{
				_userContext.numberDisplayNotation = notation.Value;
			}

			if(flipMoment != null)
			{
				_userContext.flipMomentSign = flipMoment.Value;
			}
		}

		/// <summary>The back button closes the settings again (after the units view is laid out anew).</summary>
		public void registerCloseHandler() => this.view.onGoBack = this.pop;
	}
}
