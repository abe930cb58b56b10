using System.Collections;
using System.Linq;
using System.Reflection;
using beamer.crosssection.info;
using ixsavo.view.crosssections.library;
using jalrofen.drawing;
using jalrofen.view;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>The cross-section library screen: its tabs switch the category listed, its database settings choose the tables searched.</summary>
    public class LibraryViewTests
    {
        static string[] listed(LibraryView library)
        {
            var cells = (IDictionary)typeof(GeometryListView).GetField("cells", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(library.listView);
            return cells.Keys.Cast<ShapeInfo>().Select(s => s.designationFPS).OrderBy(n => n).ToArray();
        }

        static T field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        [Fact]
        public void TabsSwitchTheCategoryAndTheDatabaseSettingsChooseTheTables()
        {
            TestProgram.start(TestProgram.newHome());
            beamer.db.SectionSearchService.instance = null;
            var library = new LibraryView();
            library.create();
            library.frame = new rectangle(0, 0, 400, 700);
            library.LayoutSubviews();
            Assert.All(listed(library), n => Assert.StartsWith("W", n));
            Assert.NotEmpty(listed(library));

            var tabs = field<IndexTabContainer>(library, "indexView");
            tabs.tabs[2].trigger();
            Assert.Equal(new[] { "C8X11.5", "MC9X23.9" }, listed(library));

            // The database's button opens the picker; picking the database hides it from the search.
            var buttons = field<System.Collections.Generic.Dictionary<string, LabelButtonUIViewEx>>(library.databaseSettingsView, "buttons");
            buttons["aisc_shapes"].trigger();
            var panel = library.databaseSettingsView.subviews.OfType<input_panel>().Single();
            ((LabelButtonUIViewEx)panel.user_input.subviews[0]).trigger();
            Assert.Empty(library.databaseSettingsView.subviews.OfType<input_panel>());
            Assert.Empty(listed(library));
            Assert.Empty(beamer.SectionDatabaseListPersistence.visible_files);

            buttons["aisc_shapes"].trigger();
            ((LabelButtonUIViewEx)library.databaseSettingsView.subviews.OfType<input_panel>().Single().user_input.subviews[0]).trigger();
            Assert.Equal(new[] { "C8X11.5", "MC9X23.9" }, listed(library));
        }
    }
}
