using System;
using System.IO;
using System.Linq;
using beamer;
using jalrofen.app.preferences;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.crosssections.library
{
    enum theme_name { light, dark }

    /// <summary>A theme by its name.</summary>
    class theme_defn
    {
        readonly theme_name name;
        public theme_defn(theme_name name) { this.name = name; }
        public theme get_final_theme() => name == theme_name.dark ? theme.dark : theme.light;
    }

    /// <summary>Picks one of the strings given (a column of rows): Selections[0, 0] is the row picked.</summary>
    class StringPicker
    {
        public double[] dimensions;
        public string[][] InputValues = new string[0][];
        public int[,] Selections = new int[1, 1];
        /// <summary>Told when the user picks a row.</summary>
        public Action picked;

        /// <summary>Selects the rows holding the strings given.</summary>
        public void evaluateGivenStrings(string[] given)
        {
            for (var column = 0; column < given.Length && column < Selections.GetLength(1); column++)
                Selections[0, column] = Math.Max(0, Array.FindIndex(InputValues, row => row[column] == given[column]));
        }

        /// <summary>Shows a button per row in the view; pressing one picks its row.</summary>
        public void renderItems(PortableGroupView into, string[] labels)
        {
            var height = into.frame.height / Math.Max(labels.Length, 1);
            for (var i = 0; i < labels.Length; i++)
            {
                var row = i;
                var button = new LabelButtonUIViewEx { Text = labels[i] };
                into.addSubviews(button);
                button.frame = new rectangle(0, i * height, into.frame.width, height);
                button.onClick = _ => { Selections[0, 0] = row; picked?.Invoke(); };
            }
        }
    }

    /// <summary>Asks the user for a section type's constraint (here: which database) by a string picker; onExit is told the choice.</summary>
    class sectype_constraints_controller : PanelController
    {
        readonly LightweightUserUnitsFacade units;
        readonly Func<string, string> describe;
        StringPicker picker;

        public string Title;
        public StringPicker Picker { get => picker; set { picker = value; picker.picked = exit; } }
        public event Func<sectype_constraints_controller, object> onExit;

        public sectype_constraints_controller(LightweightUserUnitsFacade units, Func<string, string> describe)
        {
            this.units = units;
            this.describe = describe;
        }

        /// <summary>The user is done: onExit is told, the panel closes.</summary>
        public void exit()
        {
            onExit?.Invoke(this);
            close?.Invoke();
        }
    }

    partial class DatabaseSettingsView
    {
        void showPanel(input_panel panel, sectype_constraints_controller controller) => panel.floatOver(this);

        /// <summary>Adds the section tables found on disk (the program's db/data folder) to the databases, and a button for each new one.</summary>
        void showDiskSelectionController()
        {
            var list = SectionDatabaseListPersistence.load_from(appPreferences.league_section_database_preferences);
            var folder = Path.Combine(AppContext.BaseDirectory, "db", "data");
            var found = Directory.Exists(folder) ? Directory.GetFiles(folder).Where(f => f.EndsWith(".txt") || f.EndsWith(".txt.gz")) : new string[0];
            foreach (var file in found.Select(f => Path.GetRelativePath(AppContext.BaseDirectory, f).Replace('\\', '/')).Where(list.add).ToArray())
            {
                var name = DefaultSectionDatabase.get_database_backup_name_from_file_name(file);
                var button = new LabelButtonUIViewEx { Text = name, Icon = ImageConstants.eye };
                button.onClick += (__) => toggle(name);
                buttons.Add(name, button);
                Add(button);
            }
            SectionDatabaseListPersistence.persist_database_list(list, appPreferences.league_section_database_preferences);
            databaseModified?.Invoke();
            LayoutSubviews();
        }
    }

    static class DatabaseSettingsShorthands
    {
        /// <summary>The rectangle with the padding taken off each side.</summary>
        public static rectangle padded_evenly(this rectangle r, double padding) =>
            new rectangle(r.x + padding, r.y + padding, r.width - 2 * padding, r.height - 2 * padding);
    }
}

namespace jalrofen.drawing
{
    static class ImageConstants
    {
        /// <summary>An open eye (visible) and a struck-through one (hidden).</summary>
        public static readonly UIImage eye = new UIImage((g, r, c) => drawEye(g, r, c, false), colors.Black);
        public static readonly UIImage eyeLine = new UIImage((g, r, c) => drawEye(g, r, c, true), colors.Black);

        static void drawEye(IGraphics g, rectangle r, color c, bool struck)
        {
            var pen = new Pen(c, 1);
            g.DrawEllipse(pen, r.x, r.y + r.height * 0.25, r.width, r.height * 0.5);
            g.FillEllipse(new SolidBrush(c), r.x + r.width * 0.35, r.y + r.height * 0.35, r.width * 0.3, r.height * 0.3);
            if (struck) g.DrawLine(pen, r.x, r.y + r.height, r.x + r.width, r.y);
        }
    }
}

namespace jalrofen.view
{
    partial class LabelButtonUIViewEx
    {
        /// <summary>The frame's parts, each set alone.</summary>
        public double X { get => frame.x; set => frame = new rectangle(value, frame.y, frame.width, frame.height); }
        public double Y { get => frame.y; set => frame = new rectangle(frame.x, value, frame.width, frame.height); }
        public new double Width { get => frame.width; set => frame = new rectangle(frame.x, frame.y, value, frame.height); }
        public new double Height { get => frame.height; set => frame = new rectangle(frame.x, frame.y, frame.width, value); }

        UIImage _icon;
        /// <summary>An icon drawn at the button's left, in its text colour.</summary>
        public UIImage Icon
        {
            get => _icon;
            set
            {
                _icon = value;
                Paint = g => { var side = Math.Min(frame.height, 16); _icon?.tinted(TextColor).draw(g, new rectangle(4, (frame.height - side) / 2, side, side)); };
            }
        }
    }
}
