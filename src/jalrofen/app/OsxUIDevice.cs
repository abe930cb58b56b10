using Foundation;
using AppKit;

using jalrofen.adto;
using jalrofen.app;
using jalrofen.localization;
using jalrofen.system;
using jalrofen.utils;
using jalrofen.vectors;
using ixsavo.view.design.controller;
using System.Collections.Generic;
using System.Linq;
using jalrofen.core.app;
using ixsavo.model.design;
using System;
using beamer.db;
using jalrofen.config;

namespace jalrofen.app
{
    /// <summary>
    /// Fields here belong to each copy of this struct, so ids, address and language set on one copy
    /// are not seen by another. Everything kept in the static fields below is shared by all copies.
    /// </summary>
    internal struct user_context {
        string _installIdBase64;
        string _installId;
        string _sessionId;
        string _userIp;
        L? _language;

        public string installIdBase64 { get => _installIdBase64; set => _installIdBase64 = value; }

        public string installId { get => _installId; set => _installId = value; }

        public string sessionId { get => _sessionId; set => _sessionId = value; }

        public string userIp { get => _userIp; set => _userIp = value; }

        public L? language { get => _language; set => _language = value; }

        /// <summary>The user's settings as kept by the app (units, notation, sign convention).</summary>
        public UserSettings persistentState => App.Current.UserSettings;

        /// <summary>What the user's events are recorded under (jalrofen.seismograph.userService): this context.</summary>
        public user_context seismograph => this;

        /// <summary>Where the user's designs and sections are stored (null until the app has configured it).</summary>
        public PersistenceService persistenceService => PersistenceService.Default;

        /// <summary>The units the user works in: the running app's unit settings (the defaults when no app runs).</summary>
        public jalrofen.config.LightweightUserUnitsFacade units => App.Current?.UserSettings?.UnitSettings ?? jalrofen.config.LightweightUserUnitsFacade._default;

        /// <summary>The theme the screens are drawn in.</summary>
        public jalrofen.core.config.theme theme => global::ixsavo.view.design.ThemeController.instance.currentTheme;
        /// <summary>
        /// currentTheme and user_theme read the same current theme as theme on every access; no
        /// copy is kept.
        /// </summary>
        public jalrofen.core.config.theme currentTheme => theme;
        public jalrofen.core.config.theme? user_theme => theme;

        /// <summary>Another product's screen breakpoints and significance thresholds (see OtherProductPanel).</summary>
        public OtherProductPanel screen => OtherProductPanel.screenOfOtherProduct;
        /// <summary>
        /// thresholds and screen return the same object.
        /// </summary>
        public OtherProductPanel thresholds => OtherProductPanel.screenOfOtherProduct;

        // The user's saved designs and sections, the working section dimensions and the design the editor opens next:
        // one set for the app, whichever copy of the context reads them.
        static List<BeamAnalysisModel> s_beamModels;
        static List<PersistedCrossSectionModel> s_sectionModels;
        static readonly section_preferences s_preferencesSection = new section_preferences();
        static BeamAnalysisModel s_designStateSnapshotModel;
        static string s_editModelMaterialName;

        public section_preferences preferences_section => s_preferencesSection;

        // The saved designs, the latest written first, read from the store on first use.
        public List<BeamAnalysisModel> BeamModels
        {
            get
            {
                var service = PersistenceService.Default;
                // Built once per process and kept in the static field. Designs whose file cannot
                // be read (no option) are left out, and later additions reach the list only
                // through RememberModel.
                return s_beamModels ??= service.listAllKeysSortedByTime(this, AppPersistenceService.designCollection)
                    .Select(id => service.ModelFileIO.get(id)).Where(m => m.hasOption).Select(m => m.option).ToList();
            }
        }

        // The sections of the saved designs, read from the store on first use.
        public List<PersistedCrossSectionModel> SectionModels
        {
            get
            {
                var service = PersistenceService.Default;
                // The same once-only read as BeamModels; unreadable sections are dropped.
                return s_sectionModels ??= service.listAllKeysSortedByTime(this, AppPersistenceService.sectionCollection)
                    .Select(id => service.SectionFileIO.get(id)).Where(m => m.hasOption).Select(m => m.option).ToList();
            }
        }

        // Puts the design first among the user's designs, in place of one with its id.
        public void RememberModel(BeamAnalysisModel model)
        {
            // Matches by reference or by a non-null id, so saving a design again replaces its old
            // entry instead of listing it twice; a design without an id replaces only itself.
            // Reading BeamModels here loads the list from the store if it is not loaded yet.
            BeamModels.RemoveAll(m => m == model || (m.modelId != null && m.modelId == model.modelId));
            BeamModels.Insert(0, model);
        }

        // The design the editor opens next (null: a blank one).
        public BeamAnalysisModel designStateSnapshotModel => s_designStateSnapshotModel;
        /// <summary>
        /// Kept in a static field, so a snapshot set through one copy of the context is the one
        /// every copy returns.
        /// </summary>
        public void setDesignStateSnapshotModel(BeamAnalysisModel model)
        {
            s_designStateSnapshotModel = model;
        }

        // The material of the design being edited.
        public void setEditModelMaterialName(string materialName)
        {
            s_editModelMaterialName = materialName;
        }

        public user_design_preferences user_design_model => user_design_preferences.shared;

        /// <summary>
        /// There is one registration per type for the whole process, and a second AddService for
        /// the same type replaces the first. Without a registration, GetService falls back to the
        /// persistence service when that is a T, else returns null.
        /// </summary>
        static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        /// <summary>The section database (the shipped section tables, loaded at first use).</summary>
        public SectionInfoDatabaseService CrossSectionsDB
        {
            get
            {
                // Loads the tables before the lookup, so the database returned always has them.
                global::beamer.view.services.CrossSectionApi.loadSync();
                return SectionSearchService.instance.dataServices.SectionInfoDatabaseService;
            }
        }

        /// <summary>The user's favourite sections (the section picker's favourites by category).</summary>
        public user_design_preferences UserTypesDB => user_design_model;

        /// <summary>A service of the program: the one registered for <typeparamref name="T"/> (the open design's controller), the user's persistence service.</summary>
        public T GetService<T>() where T : class =>
            services.TryGetValue(typeof(T), out var service) ? (T)service : persistenceService as T;

        /// <summary>Registers the service the screens opened from here get (GetService).</summary>
        public void AddService<T>(T service) where T : class => services[typeof(T)] = service;

        /// <summary>The design's controller the screen was opened from.</summary>
        public BeamDesignViewController ViewController => GetService<BeamDesignViewController>();

        // The user's display settings (preferred units, number notation, moment sign convention): the app's, whichever copy
        // of the context reads or sets them.
        // Without an app (no UI, or before one is made) the settings start from their defaults and are not stored.
        static readonly UserSettings s_headlessSettings = new UserSettings();

        /// <summary>
        /// Without a running app the settings live only in this private field, in memory for this
        /// process. Nothing set then reaches the app's settings once an app starts.
        /// </summary>
        static UserSettings settings => App.Current?.UserSettings ?? s_headlessSettings;

        /// <summary>
        /// Writes go to the settings object shared by all copies. That is why a fresh
        /// user_context() is enough to set the user's units (see
        /// LightweightUserUnitsFacade.update).
        /// </summary>
        public LightweightUserUnitsFacade preferredUnits { get => settings.UnitSettings; set => settings.UnitSettings = value; }

        public number_display_formatting numberDisplayNotation { get => settings.notation; set => settings.notation = value; }

        public bool flipMomentSign { get => settings.flipMomentDiagram; set => settings.flipMomentDiagram = value; }

        public number_display_formatting preferredNumberFormatter() => settings.notation;

        static readonly design_preferences s_designPreferences = new design_preferences();

        public design_preferences design_preferences => s_designPreferences;
    }
}

namespace jalrofen.app
{
	/// <summary>
	/// The Mac device: always a horizontal desktop with a keyboard. IsTablet, IsPhone, IsSmallPhone
	/// and isDarkMode are never assigned, so they read false.
	/// </summary>
	internal class OsxUIDevice: IDevice
	{
		private float _mainScreenWidth, _mainScreenHeight;
		public float MainScreenWidth { get => _mainScreenWidth; private set => _mainScreenWidth = value; }
		public float MainScreenHeight { get => _mainScreenHeight; private set => _mainScreenHeight = value; }

		public bool IsTablet { get; }
		public bool IsPhone { get; }
		public bool IsSmallPhone { get; }

		private string[] _systemPreferredLanguages;

		public string[] SystemPreferredLanguages { get => _systemPreferredLanguages; private set => _systemPreferredLanguages = value; }

		private float _deviceScreenScale;
		public float DeviceScreenScale { get => _deviceScreenScale; private set => _deviceScreenScale = value; }

		private readonly hardware_analytics_attributes _analyticsAttributes;

		public DevicePlatform platform { get; }
		public DeviceType type { get; }
		public bool isInterfaceHorizontal { get; }
		public bool hasKeyboard { get; }
		public hardware_analytics_attributes analyticsAttributes => _analyticsAttributes;

		public OsxUIDevice ()
		{
			hasKeyboard = true;
			this.platform = DevicePlatform.MacOS;
			this.type = DeviceType.desktop;
			this.isInterfaceHorizontal = true;
			SystemPreferredLanguages = NSLocale.PreferredLanguages;
			// Sizes are the main screen's frame in points. DeviceScreenScale is the factor from
			// points to backing pixels, e.g. 2 on a screen with twice the pixel density.
			var screenFrame = NSScreen.MainScreen.Frame;
			setScreenSize(new Vector(screenFrame.Width, screenFrame.Height));
			updateDeviceScale();

			// Taken once, so later setScreenSize or updateDeviceScale calls do not change what
			// analytics reports. The uint casts drop any fraction, e.g. 1439.5 becomes 1439.
			_analyticsAttributes = new hardware_analytics_attributes {
				screenWidth = (uint)this.MainScreenWidth,
				screenHeight = (uint)this.MainScreenHeight,
				screenScale = DeviceScreenScale,
				isSmallPhone = IsSmallPhone
			};
		}

		internal void setScreenSize(Vector dimensions)
		{
			// Narrowed from double to float.
			this.MainScreenWidth = (float)dimensions.x;
			this.MainScreenHeight = (float)dimensions.y;
		}

		public void updateDeviceScale()
		{
			// Reads the main screen anew on each call, so it follows whichever screen is main at
			// that moment.
			DeviceScreenScale = (float)NSScreen.MainScreen.BackingScaleFactor;
		}

		public bool isDarkMode { get; }
	}
}
