/*
 * Holds three configuration parts, namely legacy, unit settings and cross-section library, each
 * behind a get/set property over a private field, and exposes three separate shared instances.
 */
using System.Text.Json;
using jalrofen.app;
using beamer.model.app;
using ixtaro.ixsavo.view.app;
using ixsavo.view.app;

namespace ixtaro.ixsavo.view.app
{
    class SHConfigurations
    {
        public Configuration legacyConfiguration { get => legacy_configuration; set => legacy_configuration = value; }
        Configuration legacy_configuration;

        UnitSettingsConfiguration unit_settings_configuration;
        public UnitSettingsConfiguration unitSettingsConfiguration { get => unit_settings_configuration; set => unit_settings_configuration = value; }

        CrossSectionLibraryConfiguration cross_section_library_configuration;
        public CrossSectionLibraryConfiguration crossSectionLibraryConfiguration { get => cross_section_library_configuration; set => cross_section_library_configuration = value; }


        /// <summary>
        /// Each static instance is created once and cannot be replaced, but its properties can
        /// still be set; ModelInitService builds its unit settings from shf.
        /// </summary>
        public static SHConfigurations shf { get; } = new SHConfigurations();
        public static SHConfigurations shl { get; } = new SHConfigurations();
        public static SHConfigurations shg { get; } = new SHConfigurations();
    }
}
