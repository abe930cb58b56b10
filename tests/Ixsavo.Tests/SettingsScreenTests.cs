using System.Linq;
using AppKit;
using ixsavo.osx.view;
using ixsavo.view.components;
using ixsavo.view.home;
using ixsavo.view.settings;
using jalrofen.app;
using jalrofen.numerics;
using jalrofen.view;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>The settings screen, opened from the home toolbar's settings button: a unit chosen there is the user's and is stored.</summary>
    public class SettingsScreenTests
    {
        static IPortableView currentScreen(CustomNavigationController navigation) =>
            ((INativeView)Assert.IsType<NativeOsxController>(navigation.currentChild).View).portableView;

        [Fact]
        public void TheSettingsButtonShowsTheSettingsWhereAChosenUnitIsStoredAndBackReturnsHome()
        {
            var home = TestProgram.newHome();
            TestProgram.start(home);
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            var toolbar = Assert.IsType<DesignListView>(currentScreen(navigation)).subviews.OfType<HomeTopToolbar>().Single();
            toolbar.subviews.OfType<RoundButtonUIViewEx>().Single(b => b.Text == "\uf013").trigger();

            var settings = Assert.IsType<ApplicationSettingsView>(currentScreen(navigation));
            NSApplication.SharedApplication.KeyWindow.ContentView.LayoutSubtreeIfNeeded(); // the window's layout pass
            Assert.Equal("N.m", new user_context().preferredUnits.unitFor(MeasurementType.Moment).nameId);
            settings.panel.unitsView.subviews.OfType<PortableButton>().Single(b => b.text == "kN.m").trigger();
            Assert.Equal("kN.m", new user_context().preferredUnits.unitFor(MeasurementType.Moment).nameId);

            settings.subviews.OfType<SimpleNavigationTopToolbar>().Single().back_button.trigger();
            Assert.IsType<DesignListView>(currentScreen(navigation));

            TestProgram.start(home);
            Assert.Equal("kN.m", new user_context().preferredUnits.unitFor(MeasurementType.Moment).nameId);
            TestProgram.start(TestProgram.newHome());
            Assert.Equal("N.m", new user_context().preferredUnits.unitFor(MeasurementType.Moment).nameId);
        }
    }
}
