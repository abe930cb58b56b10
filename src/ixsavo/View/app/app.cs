/*
 * Holds write-once event and configuration carriers, a switch between staging and production
 * hosts, three configuration presets and the app's drawing presentation. Every guarded setter
 * calls abort when its field already holds a value, so each part here can be filled at most once.
 * The SHConfigurations getters first initialise the file platform if it reports itself
 * uninitialised. They then build a fresh SHConfigurations whose legacy, unit and cross-section
 * parts read endpoint strings from SHEndpoints at that moment. IxsavoPresentation constructs a new
 * pen, color, font or theme object on each property access instead of caching them.
 */
using System.Collections;
using jalrofen.core.support;
using jalrofen.drawing;
using jalrofen.data;
using jalrofen.view;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.project;
using jalrofen.app;
using jalrofen.core;
using jalrofen.core.exporter;
using beamer.app;
using beamer.analysis.compiler;
using beamer.analysis.mechanics;
using static jalrofen.config.shorthand;
using static jalrofen.core.util;
using syneTra.calculation;

namespace ixsavo.view.app
{
	/// <summary>
	/// Write-once carrier: each setter calls abort if its field already holds a value. Because this
	/// is a struct, the guard applies per copy, so a copy taken before the first set can still be
	/// set on its own.
	/// </summary>
	public struct value_changed_event
	{
		private double? _value;
		private string _units;
		private double? _internalValue;

		public double? value
		{
			set
			{
				// The test is HasValue, so an earlier assignment of null leaves the field open:
				// null followed by 5.0 is accepted, and only a real number blocks a later set.
				if (_value.HasValue)
				{
					abort("value_changed_event initialized multiple times");
				}
				_value = value;
			}
		}

		public string units
		{
			set
			{
				if (_units != null)
				{
					abort("value_changed_event initialized multiple times");
				}
				_units = value;
			}
		}

		public double? internalValue
		{
			set
			{
				if (_internalValue.HasValue)
				{
					abort("value_changed_event initialized multiple times");
				}
				_internalValue = value;
			}
		}
	}

	/// <summary>
	/// Same write-once rule as value_changed_event for a single string. Setting null first still
	/// permits a later non-null type.
	/// </summary>
	public struct load_added_event
	{
		private string _type;

		public string type
		{
			set
			{
				if (_type != null)
				{
					abort("load_added_event initialized multiple times");
				}
				_type = value;
			}
		}
	}

	/// <summary>
	/// Endpoint names plus three URL getters. Each getter reads useStagingRepo on every call, so
	/// the result follows the flag at that moment, while strings already copied into a
	/// configuration keep the host chosen when they were read.
	/// </summary>
	class SHEndpoints
	{
        /// <summary>
        /// These identifiers are constants and do not depend on useStagingRepo, unlike the URL
        /// getters below.
        /// </summary>
        public const string beam_analysis = "beam-analysis";
        public const string cross_section = "cross-section";
        public const string frame_design = "frame-design";
        public const string frame_beam_design = "frame-beam-design";

		public static string repoEndpoint
		{
			get
			{
				if (useStagingRepo)
				{
					return "https://api-staging.example/staging/v1.29.0/repo/";
				}
				else
				{
					return "https://api.example/prod/v1.29.0/repo/";
				}
			}
		}

		/// <summary>
		/// The pdf_url written into the SHConfigurations presets is a literal and does not follow
		/// useStagingRepo; only this getter switches with the flag.
		/// </summary>
		public static string pdfEndpoint
		{
			get
			{
				if (useStagingRepo)
				{
					return "https://pdf-staging.example/staging/v1.29.0/generate/";
				}
				else
				{
					return "https://pdf.example/latest/v1.29.0/generate/";
				}
			}
		}

		public static string webAppEndpoint
		{
			get
			{
				if (useStagingRepo)
				{
					return "https://staging-app.example/";
				}
				else
				{
					return "https://next-app.example/";
				}
			}
		}
	}

	/// <summary>
	/// Configuration bundle with three write-once parts. shp, shf and shl each return a new
	/// instance, so the guards can only fire within one instance, never across repeated getter
	/// calls.
	/// </summary>
	class SHConfigurations
	{
		/// <summary>
		/// Each field is written only through its setter, which calls abort when the field is
		/// already non-null.
		/// </summary>
		private jalrofen.app.Configuration _legacyConfiguration;
		private UnitSettingsConfiguration _unitSettingsConfiguration;
		private beamer.model.app.CrossSectionLibraryConfiguration _crossSectionLibraryConfiguration;

		public jalrofen.app.Configuration legacyConfiguration
		{
			set
			{
				if (_legacyConfiguration != null)
				{
					abort("SHConfigurations.legacyConfiguration initialized multiple times");
				}
				_legacyConfiguration = value;
			}
		}

		public UnitSettingsConfiguration unitSettingsConfiguration
		{
			set
			{
				if (_unitSettingsConfiguration != null)
				{
					abort("SHConfigurations.unitSettingsConfiguration initialized multiple times");
				}
				_unitSettingsConfiguration = value;
			}
		}

		public beamer.model.app.CrossSectionLibraryConfiguration crossSectionLibraryConfiguration
		{
			set
			{
				if (_crossSectionLibraryConfiguration != null)
				{
					abort("SHConfigurations.crossSectionLibraryConfiguration initialized multiple times");
				}
				_crossSectionLibraryConfiguration = value;
			}
		}

		/// <summary>
		/// Builds the preset with settings.p.json and beamClass Steel. Of the three presets, only
		/// this one sets shearStressWarningsThreshold, to 70.0. Platform initialisation runs only
		/// while the platform reports itself uninitialised; later calls go straight to building a
		/// new bundle.
		/// </summary>
		public static SHConfigurations shp
		{
			get
			{
				// This getter checks and initialises beamer.app.file_glue, while shf and shl check
				// and initialise jalrofen.app.file_glue.
				if (!beamer.app.file_glue.isPlatformInitialized)
				{
					Configuration config = beamer.app.file_glue.config;
					// corporate_config is built from the same config object before the file-server
					// fields are assigned, and its legacyConfiguration becomes the second argument
					// of platform_ikt_init.
					corporate_config ccfg = new corporate_config(config);
					// The config read from file_glue.config is changed in place before it goes to
					// platform_ikt_init. The path, host, ports and auth host must therefore be
					// assigned above that call to be part of the initialisation.
					config.file_server__path = "staging/v1.29.0/bypybook_p";
					// The host is read from SHEndpoints.repoEndpoint here, so it reflects
					// useStagingRepo at the moment of initialisation.
					config.file_server__host = SHEndpoints.repoEndpoint;
                    config.file_server__port = 80;
					config.fs_auth__host = "https://auth.example/prod/v1.29.0/common/token";
					config.fs_auth__port = 80;
					config.google_analytics__client_id = "YOUR_GOOGLE_CLIENT_ID.apps.googleusercontent.com";
					beamer.app.file_glue.platform_ikt_init(config, ccfg.legacyConfiguration);
				}
				SHConfigurations shConfigurations = new SHConfigurations();
				// The legacy configuration and its hmap repeat the file-server path and repo host
				// set on the platform config above. Changing one without the other leaves them
				// disagreeing.
				shConfigurations.legacyConfiguration = new Configuration
				{
					file_server__port = 80,
					fs_auth__port = 80,
					ktchep__platform = Platform.MAC,
					settingsFilename = "settings.p.json",
					beamClass = "Steel",
					shearStressWarningsThreshold = 70.0,
					pdf_url = "https://pdf.example/v1.29.0/generate/",
					webapp_url = SHEndpoints.webAppEndpoint,
					enableMyBeamModule = false,
					latexScopedUrlSegment = "header/${library_id}/version/${version}",
					librariesConfigurationFilename = "ixsavo_shapes_v2.4.3.json",
					flutter = true,
					hmap = new Hashtable
					{
						{ "status_bar_style", "light" },
						{ "status_bar_line_style", "dark" },
						{ "ws_auth_client_id", "YOUR_GOOGLE_CLIENT_ID.apps.googleusercontent.com" },
						{ "ws_search_endpoint", "https://api.example/api/v2/search" },
						{ "fs_settings_path", "staging/v1.29.0/bypybook_p" },
						{ "fs_settings_host", SHEndpoints.repoEndpoint },
						{ "has_three_card_beam_panel", true },
					},
				};
				// Four unit semantics are listed. The array is stored once, and the setter calls
				// abort if it is assigned again on the same instance.
				shConfigurations.unitSettingsConfiguration = new UnitSettingsConfiguration
				{
					configurableUnitSemantics = new string[] { units_semantic.LINEAR_CROSS_SECTION, units_semantic.SECTION_MODULUS, units_semantic.SECTION_INERTIA, units_semantic.STRESS },
				};
				// Library id and the single accepted version v2.4.3, which matches the version
				// inside librariesConfigurationFilename.
				shConfigurations.crossSectionLibraryConfiguration = new beamer.model.app.CrossSectionLibraryConfiguration
				{
					library_id = "65",
					versions_valid = new string[] { "v2.4.3" },
				};
				return shConfigurations;
			}
		}

		/// <summary>
		/// Same steps as shp, but against jalrofen.app.file_glue, with settings.f.json, beamClass
		/// HSS and no shear stress warning threshold.
		/// </summary>
		public static SHConfigurations shf
		{
			get
			{
				if (!jalrofen.app.file_glue.isPlatformInitialized)
				{
					Configuration config = jalrofen.app.file_glue.config;
					corporate_config ccfg = new corporate_config(config);
					config.file_server__path = "staging/v1.29.0/dyndynson_f";
					config.file_server__host = SHEndpoints.repoEndpoint;
                    config.file_server__port = 80;
					config.fs_auth__host = "https://auth.example/prod/v1.29.0/common/token";
					config.fs_auth__port = 80;
					config.google_analytics__client_id = "YOUR_GOOGLE_CLIENT_ID.apps.googleusercontent.com";
					jalrofen.app.file_glue.platform_ikt_init(config, ccfg.legacyConfiguration);
				}
				SHConfigurations shConfigurations = new SHConfigurations();
				shConfigurations.legacyConfiguration = new Configuration
				{
					file_server__port = 80,
					fs_auth__port = 80,
					ktchep__platform = Platform.MAC,
					settingsFilename = "settings.f.json",
					beamClass = "HSS",
					pdf_url = "https://pdf.example/v1.29.0/generate/",
					webapp_url = SHEndpoints.webAppEndpoint,
					enableMyBeamModule = false,
					latexScopedUrlSegment = "header/${library_id}/version/${version}",
					librariesConfigurationFilename = "ixsavo_shapes_v2.4.3.json",
					flutter = true,
					hmap = new Hashtable
					{
						{ "status_bar_style", "light" },
						{ "status_bar_line_style", "dark" },
						{ "ws_auth_client_id", "YOUR_GOOGLE_CLIENT_ID.apps.googleusercontent.com" },
						{ "ws_search_endpoint", "https://api.example/api/v2/search" },
						{ "fs_settings_path", "staging/v1.29.0/dyndynson_f" },
						{ "fs_settings_host", SHEndpoints.repoEndpoint },
						{ "has_three_card_beam_panel", true },
					},
				};
				shConfigurations.unitSettingsConfiguration = new UnitSettingsConfiguration
				{
					configurableUnitSemantics = new string[] { units_semantic.LINEAR_CROSS_SECTION, units_semantic.SECTION_MODULUS, units_semantic.SECTION_INERTIA, units_semantic.STRESS },
				};
				shConfigurations.crossSectionLibraryConfiguration = new beamer.model.app.CrossSectionLibraryConfiguration
				{
					library_id = "65",
					versions_valid = new string[] { "v2.4.3" },
				};
				return shConfigurations;
			}
		}

		/// <summary>
		/// Same steps as shf, differing only in the dislag_l path (on both the platform config and
		/// fs_settings_path), settings.l.json and beamClass WideFlange.
		/// </summary>
		public static SHConfigurations shl
		{
			get
			{
				if (!jalrofen.app.file_glue.isPlatformInitialized)
				{
					Configuration config = jalrofen.app.file_glue.config;
					corporate_config ccfg = new corporate_config(config);
					config.file_server__path = "staging/v1.29.0/dislag_l";
					config.file_server__host = SHEndpoints.repoEndpoint;
                    config.file_server__port = 80;
					config.fs_auth__host = "https://auth.example/prod/v1.29.0/common/token";
					config.fs_auth__port = 80;
					config.google_analytics__client_id = "YOUR_GOOGLE_CLIENT_ID.apps.googleusercontent.com";
					jalrofen.app.file_glue.platform_ikt_init(config, ccfg.legacyConfiguration);
				}
				SHConfigurations shConfigurations = new SHConfigurations();
				shConfigurations.legacyConfiguration = new Configuration
				{
					file_server__port = 80,
					fs_auth__port = 80,
					ktchep__platform = Platform.MAC,
					settingsFilename = "settings.l.json",
					beamClass = "WideFlange",
					pdf_url = "https://pdf.example/v1.29.0/generate/",
					webapp_url = SHEndpoints.webAppEndpoint,
					enableMyBeamModule = false,
					latexScopedUrlSegment = "header/${library_id}/version/${version}",
					librariesConfigurationFilename = "ixsavo_shapes_v2.4.3.json",
					flutter = true,
					hmap = new Hashtable
					{
						{ "status_bar_style", "light" },
						{ "status_bar_line_style", "dark" },
						{ "ws_auth_client_id", "YOUR_GOOGLE_CLIENT_ID.apps.googleusercontent.com" },
						{ "ws_search_endpoint", "https://api.example/api/v2/search" },
						{ "fs_settings_path", "staging/v1.29.0/dislag_l" },
						{ "fs_settings_host", SHEndpoints.repoEndpoint },
						{ "has_three_card_beam_panel", true },
					},
				};
				shConfigurations.unitSettingsConfiguration = new UnitSettingsConfiguration
				{
					configurableUnitSemantics = new string[] { units_semantic.LINEAR_CROSS_SECTION, units_semantic.SECTION_MODULUS, units_semantic.SECTION_INERTIA, units_semantic.STRESS },
				};
				shConfigurations.crossSectionLibraryConfiguration = new beamer.model.app.CrossSectionLibraryConfiguration
				{
					library_id = "65",
					versions_valid = new string[] { "v2.4.3" },
				};
				return shConfigurations;
			}
		}
	}

	/// <summary>
	/// current is static, so its guard spans the whole process: a second assignment after a
	/// non-null one anywhere calls abort. configurableUnitSemantics is guarded per instance.
	/// </summary>
	public class UnitSettingsConfiguration
	{
		private static UnitSettingsConfiguration _current;
		private string[] _configurableUnitSemantics;

		public static UnitSettingsConfiguration current
		{
			set
			{
				if (_current != null)
				{
					abort("UnitSettingsConfiguration.current initialized multiple times");
				}
				_current = value;
			}
		}

		public string[] configurableUnitSemantics
		{
			set
			{
				if (_configurableUnitSemantics != null)
				{
					abort("UnitSettingsConfiguration.configurableUnitSemantics initialized multiple times");
				}
				_configurableUnitSemantics = value;
			}
		}
	}

	/// <summary>
	/// Presentation subclass that supplies colors, pens, fonts and themes. Nearly every getter
	/// constructs a new object per access, so two reads return separate objects with equal
	/// settings. The color_scale fields are plain public fields with no write-once guard.
	/// </summary>
	class IxsavoPresentation : Presentation
    {
        /// <summary>
        /// Static like UnitSettingsConfiguration._current, so the Current setter calls abort on any
        /// later assignment once a non-null value is stored.
        /// </summary>
        private static IxsavoPresentation _current;
        public color_scale white;
        public color_scale black;
        public color_scale blue;
        public color_scale orange;
        public color_scale darkModeForeground;

        public static IxsavoPresentation Current
        {
            set
            {
                if (_current != null)
                {
                    abort("IxsavoPresentation.Current initialized multiple times");
                }
                _current = value;
            }
        }

        /// <summary>
        /// A fixed 10.0, not derived from any font or theme value.
        /// </summary>
        public double NumpadButtonPadding
        {
            get
            {
                return 10.0;
            }
        }

        /// <summary>
        /// Sum of three values that are not defined in this class, so it changes whenever any of
        /// them changes.
        /// </summary>
        public double SqueezedRowHeight
        {
            get
            {
                return inlineActionsMinimumFontSize + inlineActionsVerticalMargins + inlineActionsIconVerticalPadding;
            }
        }

        public Font plotAxisCaptionFont
        {
            get
            {
                return new Font("Source Sans Pro", 10.0, false, false);
            }
        }

        public color plotAxisCaptionColor
        {
            get
            {
                return new color(153, 153, 153);
            }
        }

        /// <summary>
        /// The separator and axis pens share one color and a width of 1.0. rulerPen uses the same
        /// color at width 2.0.
        /// </summary>
        public Pen separatorPen
        {
            get
            {
                return new Pen(new color(185, 185, 185), 1.0, false, false, 0.0, 0.0);
            }
        }

        public Pen axisPen
        {
            get
            {
                return new Pen(new color(185, 185, 185), 1.0, false, false, 0.0, 0.0);
            }
        }

        public Pen rulerPen
        {
            get
            {
                return new Pen(new color(185, 185, 185), 2.0, false, false, 0.0, 0.0);
            }
        }

        /// <summary>
        /// Static, unlike the instance pens, so it can be read without a presentation instance.
        /// yieldPen and ultimatePen both have width 6.0 and differ only in color.
        /// </summary>
        public static Pen yieldPen
        {
            get
            {
                return new Pen(new color(239, 65, 54), 6.0, false, false, 0.0, 0.0);
            }
        }

        public static Pen ultimatePen
        {
            get
            {
                return new Pen(new color(147, 23, 6), 6.0, false, false, 0.0, 0.0);
            }
        }

        public color tickColor
        {
            get
            {
                return new color(185, 185, 185);
            }
        }

        public color plotLabelColor
        {
            get
            {
                return new color(153, 153, 153);
            }
        }

        /// <summary>
        /// Derived from axisPen on each read, so changing axisPen's color also changes the plot
        /// line color.
        /// </summary>
        public color plotLineColor
        {
            get
            {
                return axisPen.color;
            }
        }

        public color sliderColor
        {
            get
            {
                return new color(209, 203, 208);
            }
        }

        public color dimensionLineColor
        {
            get
            {
                return new color(209, 203, 208);
            }
        }

        public color plotFillColor
        {
            get
            {
                return new color(197, 217, 222);
            }
        }

        public color stressDiagramArrowColor
        {
            get
            {
                return new color(239, 65, 54);
            }
        }

        public color iconColor
        {
            get
            {
                return new color(153, 153, 153);
            }
        }

        public color selectedColor
        {
            get
            {
                return new color(127, 201, 200);
            }
        }

        public color subtleCardBackground
        {
            get
            {
                return new color(250, 250, 250);
            }
        }

        public color selectedRangeBackground
        {
            get
            {
                return new color(240, 243, 248);
            }
        }

        public color applicationPanelBackground
        {
            get
            {
                return new color(255, 255, 255);
            }
        }

        /// <summary>
        /// The text color is passed as a comma-separated string inside a stylesheet Hashtable
        /// rather than as a color object.
        /// </summary>
        public jalrofen.config.stylesheet errorStyle
        {
            get
            {
                return new jalrofen.config.stylesheet("text", new Hashtable()
                {
                    { "text-color", "197,12,238" },
                });
            }
        }

        /// <summary>
        /// Builds a new color_scale from a string on each read. darkTheme, darkLightTheme and
        /// darkThemeAlpha all go through this getter.
        /// </summary>
        public color_scale darkModeBackground
        {
            get
            {
                return new color_scale("16,16,16");
            }
        }

        /// <summary>
        /// panel_background names darkModeBackground inside a color_scale expression string instead
        /// of using this class's property.
        /// </summary>
        public theme darkTheme
        {
            get
            {
                return new theme
                {
                    background = darkModeBackground,
                    panel_background = new color_scale("darkModeBackground,white100%"),
                    foreground = new color_scale("white"),
                    muted = new color_scale("white38%"),
                    divider = new color_scale("white20%"),
                };
            }
        }

        public theme darkLightTheme
        {
            get
            {
                // The divider comes from the stylesheet entry dark.background.divider, with (61,
                // 59, 59) passed to any_color.valueOrDefault as the fallback. darkTheme uses a
                // fixed string scale instead.
                color darkModeDividerColor = any_color.valueOrDefault(jalrofen.core.config.stylesheet.colorNamed("dark.background.divider"), new color(61, 59, 59));
                return new theme
                {
                    background = darkModeBackground,
                    panel_background = new color_scale("darkModeBackground,white100%"),
                    foreground = new color_scale("white"),
                    muted = new color_scale("white38%"),
                    divider = darkModeDividerColor.lighter_scale(),
                };
            }
        }

        /// <summary>
        /// Overrides the base light theme with fully transparent white backgrounds at alpha 0.0.
        /// Its divider follows the same stylesheet-plus-fallback pattern as darkLightTheme, using
        /// light.background.divider and (221, 221, 221).
        /// </summary>
        public override theme lightThemeAlpha
        {
            get
            {
                return new theme
                {
                    background = white.alpha(0.0),
                    panel_background = white.alpha(0.0),
                    foreground = nearBlack,
                    divider = any_color.valueOrDefault(jalrofen.core.config.stylesheet.colorNamed("light.background.divider"), new color(221, 221, 221)).lighter_scale(),
                    muted = new color(105, 105, 105).darker_scale(),
                };
            }
        }

        /// <summary>
        /// The divider is a template string that refers to background. It goes to color_scale as
        /// text and is not computed here.
        /// </summary>
        public theme tabsTheme
        {
            get
            {
                return new theme
                {
                    background = whiteWithAlpha,
                    panel_background = whiteWithAlpha,
                    foreground = nearBlack,
                    muted = new color_scale(lightBlueGray),
                    divider = new color_scale("${hex(color.dynamic_name_complement(background))}50%"),
                };
            }
        }

        /// <summary>
        /// Differs from tabsTheme only in its fixed background and panel_background; foreground,
        /// muted and divider are identical.
        /// </summary>
        public theme blueTheme
        {
            get
            {
                return new theme
                {
                    background = new color_scale("#e6f2fc"),
                    panel_background = new color_scale("#e6f2fc"),
                    foreground = nearBlack,
                    muted = new color_scale(lightBlueGray),
                    divider = new color_scale("${hex(color.dynamic_name_complement(background))}50%"),
                };
            }
        }

        /// <summary>
        /// Transparent dark backgrounds, taken from darkModeBackground's base_color at alpha 0.0.
        /// The divider comes from colorWithInt(61), not from the stylesheet lookup used in
        /// darkLightTheme.
        /// </summary>
        public theme darkThemeAlpha
        {
            get
            {
                return new theme
                {
                    background = darkModeBackground.base_color.alpha(0.0),
                    panel_background = darkModeBackground.base_color.alpha(0.0),
                    foreground = white,
                    muted = new color_scale("white62%"),
                    divider = colorWithInt(61).lighter_scale(),
                };
            }
        }

        /// <summary>
        /// Builds a fresh activity_props, with one new Pen per entry, on each read. Widths come
        /// from the constructor arguments, not the field names: color_333333_18px gets 1.5 and
        /// color_333333_20px gets 1.0. The two status bar strings repeat the hmap values in the
        /// SHConfigurations presets.
        /// </summary>
        public override activity_props activityProps
        {
            get
            {
                return new activity_props
                {
                    header_font = Font.defaultHeaderFont,
                    color_42DADE = new Pen(new color(66, 218, 222), 1.0, false, false, 0.0, 0.0),
                    color_C9C9C9 = new Pen(new color(201, 201, 201), 1.0, false, false, 0.0, 0.0),
                    color_B9B9B9 = new Pen(new color(185, 185, 185), 1.0, false, false, 0.0, 0.0),
                    color_333333 = new Pen(new color(51, 51, 51), 1.0, false, false, 0.0, 0.0),
                    color_333333_18px = new Pen(new color(51, 51, 51), 1.5, false, false, 0.0, 0.0),
                    color_333333_20px = new Pen(new color(51, 51, 51), 1.0, false, false, 0.0, 0.0),
                    color_F4817D = new Pen(new color(244, 129, 125), 1.0, false, false, 0.0, 0.0),
                    color_FA614F = new Pen(new color(250, 97, 79), 1.0, false, false, 0.0, 0.0),
                    color_1E1D1D = new Pen(new color(30, 29, 29), 1.0, false, false, 0.0, 0.0),
                    color_D0CBD0 = new Pen(new color(208, 203, 208), 5.0, false, false, 0.0, 0.0),
                    color_007D7D = new Pen(new color(0, 125, 125), 5.0, false, false, 0.0, 0.0),
                    color_large_pink = new Pen(new color(255, 102, 204), 30.0, false, false, 0.0, 0.0),
                    color_small_pink__divider_gray = new Pen(new color(255, 153, 170), 1.0, false, false, 0.0, 0.0),
                    color_pink_dark = new Pen(new color(255, 102, 153), 5.0, false, false, 0.0, 0.0),
                    color_purple__hash_gray = new Pen(new color(119, 102, 187), 2.0, false, false, 0.0, 0.0),
                    color_red__gradient_from_gray = new Pen(new color(255, 17, 34), 1.0, false, false, 0.0, 0.0),
                    color_orange__gradient_to_gray = new Pen(new color(255, 153, 51), 1.0, false, false, 0.0, 0.0),
                    color_yellow_button_stroke = new Pen(new color(255, 204, 17), 2.0, false, false, 0.0, 0.0),
                    color_green__logo_blue_background = new Pen(new color(0, 187, 102), 1.0, false, false, 0.0, 0.0),
                    simple_cc_button_bg = new Pen(new color(255, 255, 255), 1.0, false, false, 0.0, 0.0),
                    secondary_button_border = new Pen(new color(203, 203, 203), 1.0, false, false, 0.0, 0.0),
                    status_bar_white = new Pen(new color(253, 253, 253), 1.0, false, false, 0.0, 0.0),
                    status_bar_translucent = new Pen(new color(253, 253, 253), 1.0, false, false, 0.0, 0.0),
                    status_bar_line_style = "dark",
                    normal_status_bar_style = "light",
                    primary_color_32c2c0 = new Pen(new color(50, 194, 192), 1.0, false, false, 0.0, 0.0),
                    primary_alert_color_FC605C = new Pen(new color(252, 96, 92), 1.0, false, false, 0.0, 0.0),
                };
            }
        }

        /// <summary>
        /// Android gives true. Off Android, the result is is_platform_mac, so Mac gives true and
        /// any other platform gives false.
        /// </summary>
        public bool useDesktopWorkflow
        {
            get
            {
                if (!is_platform_android)
                {
                    return is_platform_mac;
                }
                return true;
            }
        }

        /// <summary>
        /// Constant false regardless of device or orientation.
        /// </summary>
        public bool isHorizontalPhoneWithRightEdgeNumpad
        {
            get
            {
                return false;
            }
        }
    }
}
