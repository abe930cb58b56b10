/*
 * Shows a settings button followed by one button per section database named in the preferences.
 * Each database button has an eye icon that reflects its visibility. create builds the buttons
 * into a dictionary keyed by their label, wireEvents sends each click to toggle with that key, and
 * LayoutSubviews stacks them top to bottom. Clicking a database opens a picker panel; when the
 * panel exits, the chosen database's visibility is flipped and the list is saved back to the
 * preferences.
 */
using beamer;
using beamer.localization;
using jalrofen;
using jalrofen.core.config;
using jalrofen.drawing;
using System;
using System.Collections.Generic;
using System.Linq;
using scia.section.properties;
using jalrofen.app.preferences;
using jalrofen.view;
using sectionproperties.utils;
using ixsavo.view.drawing.plot;
using UIKit;
using ixsavo.view.components;

namespace ixsavo.view.crosssections.library
{
    class DatabaseSettingsView : PortableGroupView
    {
        theme theme => new theme_defn(theme_name.light).get_final_theme();

        Dictionary<string, LabelButtonUIViewEx> buttons;

        Action databaseModified = null;

        /// <summary>
        /// Re-read from the preferences on each access. Each file name becomes its backup name with
        /// any trailing '~' characters removed.
        /// </summary>
        string[] availableDatabases =>
            SectionDatabaseListPersistence.load_from(appPreferences.league_section_database_preferences)
                .get_files_uris(true)
                .Select(f => DefaultSectionDatabase.get_database_backup_name_from_file_name(f))
                .Select(name => name.TrimEnd('~')).ToArray();

        public Action onDatabaseModified
        {
            set { }
        }

        public override void create()
        {
            // Keys are the button labels, so Add throws if two databases share a name or if one
            // matches the settings title.
            buttons = new Dictionary<string, LabelButtonUIViewEx>();

            var settingsTitle = Strings.SettingsTitle;
            var databasesButton = new LabelButtonUIViewEx();
            databasesButton.Text = settingsTitle;
            // The settings button is added first, and LayoutSubviews treats the first entry it
            // enumerates as this button.
            buttons.Add(settingsTitle, databasesButton);

            var databaseNames = availableDatabases;

            var databaseVisibilities = appPreferences.league_section_database_visibility_preferences.get_prop();
            foreach (var databaseName in databaseNames)
            {
                var button = new LabelButtonUIViewEx();
                button.Text = databaseName;

                var isVisible =
                    databaseVisibilities.is_selected(
                        databaseName);
                // A filled eye marks a visible database and the outlined eye a hidden one.
                button.Icon = isVisible ? jalrofen.drawing.ImageConstants.eye : jalrofen.drawing.ImageConstants.eyeLine;

                buttons.Add(databaseName, button);
            }

            foreach (var pair in buttons)
            {
                Add(pair.Value);
            }
        }

        public override void wireEvents()
        {
            foreach (var pair in buttons)
            {
                var button = pair.Value;
                var key = pair.Key;
                // key is copied per iteration, so each handler passes its own button's label.
                button.onClick += (__) => toggle(key);
            }
        }

        public override void unwireEvents()
        {
            foreach (var pair in buttons)
            {
                var button = pair.Value;
                button.unwireEvents();
            }
        }

        public override void LayoutSubviews()
        {
            var result = SectionDatabaseListPersistence.load_from(appPreferences.league_section_database_preferences);
            double padding = 6;
            var _frame = Frame.padded_evenly(padding);
            // Each button is an eighth of the padded frame's height, and rows advance by that
            // height plus the 6-point padding.
            var buttonHeights = _frame.height / 8; // buttonHeights * 8 == _frame.height

            var yCurr = 0.0;
            var i = 0;

            foreach (var pair in buttons)
            {
                var key = pair.Key;
                var button = pair.Value;

                // Only the first button's text is rewritten, to "<settings title> (<selected
                // database>)". Its dictionary key stays the bare title, which toggle compares
                // against.
                if (i == 0)
                    button.Text =
                        $"{key} ({DefaultSectionDatabase.get_database_backup_name_from_file_name(result.get_selected_file_uri())})";

                button.X = _frame.x;
                button.Y = yCurr;
                button.Width = _frame.width;
                button.Height = buttonHeights;

                // i only moves from 0 to 1, so it just marks whether the first button has been
                // laid out.
                i = i == 0 ? i + 1 : i;
                yCurr += (buttonHeights + padding);
            }
        }

        void styleButtons()
        {
            foreach (var pair in buttons)
            {
                pair.Value.textMargin = 24;
            }
        }

        void toggle(string key)
        {
            // The settings button's key opens the disk selection instead of the picker.
            if (key.Equals(Strings.SettingsTitle))
            {
                showDiskSelectionController();
                return;
            }

            // Loaded afresh so the visibilities and selection reflect what is stored now.
            var result = SectionDatabaseListPersistence.load_from(appPreferences.league_section_database_preferences);
            var databaseNames = availableDatabases;
            var selectedDb = DefaultSectionDatabase.get_database_backup_name_from_file_name(result.get_selected_file_uri());

            var ff = new sectype_constraints_controller(new jalrofen.config.LightweightUserUnitsFacade(appPreferences.units_preferences), dea =>
                $"{dea} {DefaultSectionDatabase.get_database_backup_name_from_file_name(result.get_selected_file_uri())}")
            { Title = beamer.localization.Strings.Default, Picker = new StringPicker { dimensions = new double[] { databaseNames.Length, 0 } } };
            ff.Picker.InputValues = databaseNames
                .Select(db => new string[] { DefaultSectionDatabase.get_database_backup_name_from_file_name(db) }).ToArray();
            // Preselects the currently selected database in the picker.
            ff.Picker.evaluateGivenStrings(new[] { selectedDb });
            var panel = new input_panel(_title: ff.Title, _controller: ff);

            panel.onFloating += (IPortableView __) =>
            {
                // Each database name gets " (visible)" appended when the visibility flag at its
                // file index is set.
                var readOnlyDisplayValues = databaseNames.Select(dbFileName => (
                            DefaultSectionDatabase.get_database_backup_name_from_file_name(dbFileName) +
                            (result.get_visibilities()[result.get_file_index(dbFileName)] ? " (visible)" : "")))
                    .ToArray();

                ff.Picker.renderItems(panel.user_input, readOnlyDisplayValues);
            };

            ff.onExit += (__) =>
            {
                jalrofen_dispatch.sync(() =>
                {
                    // The first selection indexes InputValues, and that entry's single name is
                    // mapped back to a file index.
                    var selectedString = ff.Picker.Selections[0, 0];
                    var fileIndex = result.get_file_index(ff.Picker.InputValues[selectedString][0]);
                    // The visibility is flipped, not set, so choosing the same database in two
                    // sessions restores it. The list is saved before databaseModified is invoked.
                    result.set_visibility(fileIndex, !result.is_visible(fileIndex));
                    SectionDatabaseListPersistence.persist_database_list(result, appPreferences.league_section_database_preferences);
                    databaseModified?.Invoke();
                });

                return null;
            };

        }

        private void unwireButton(KeyValuePair<string, LabelButtonUIViewEx> pair)
        {
            var button = pair.Value;
            button.unwireEvents();
        }

        void showDiskSelectionController()
        {
        }
    }
}
