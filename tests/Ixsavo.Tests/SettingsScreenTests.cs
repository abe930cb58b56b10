using System.Collections.Generic;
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
    /// <summary>The settings screen, opened from the home toolbar's settings button: a unit, the number notation and the moment sign convention chosen there are the user's and are stored.</summary>
    public class SettingsScreenTests
    {
        static IPortableView currentScreen(CustomNavigationController navigation) =>
            ((INativeView)Assert.IsType<NativeOsxController>(navigation.currentChild).View).portableView;

        static string texts(IPortableView view) => string.Join("|", texts((NSView)view.nativeView));
        static IEnumerable<string> texts(NSView view) => view.Subviews.OfType<NSTextField>().Select(t => t.StringValue).Concat(view.Subviews.SelectMany(texts));

        static ApplicationSettingsView openSettings()
        {
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            var toolbar = Assert.IsType<DesignListView>(currentScreen(navigation)).subviews.OfType<HomeTopToolbar>().Single();
            toolbar.subviews.OfType<RoundButtonUIViewEx>().Single(b => b.Text == "\uf013").trigger();
            var settings = Assert.IsType<ApplicationSettingsView>(currentScreen(navigation));
            NSApplication.SharedApplication.KeyWindow.ContentView.LayoutSubtreeIfNeeded(); // the window's layout pass
            return settings;
        }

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

            // The number format shows an example in the stored notation; engineering is chosen on the screen.
            var numberFormat = settings.panel.numberFormattingSettingsView;
            Assert.Contains("Scientific format, 3 sigfigs, '1.23e4'", texts(numberFormat));
            numberFormat.subviews.OfType<PortableButton>().Single(b => b.text == "ENGINEERING").trigger();
            Assert.Contains("Engineering format, 3 sigfigs, '12.3e3'", texts(numberFormat));
            Assert.Equal("engineering", new user_context().numberDisplayNotation.type);
            // The moment sign convention: sagging positive until its button is pressed.
            var sign = settings.panel.signConventionSettingsView;
            Assert.False(sign.invertMomentSign);
            sign.subviews.OfType<LabelButtonUIViewEx>().Single(b => b.Text == "Sagging (+)").trigger();
            Assert.True(new user_context().flipMomentSign);

            settings.subviews.OfType<SimpleNavigationTopToolbar>().Single().back_button.trigger();
            Assert.IsType<DesignListView>(currentScreen(navigation));

            TestProgram.start(home);
            Assert.Equal("kN.m", new user_context().preferredUnits.unitFor(MeasurementType.Moment).nameId);
            settings = openSettings(); // the stored choices show again
            Assert.Contains("Engineering format, 3 sigfigs, '12.3e3'", texts(settings.panel.numberFormattingSettingsView));
            Assert.True(settings.panel.signConventionSettingsView.invertMomentSign);
            TestProgram.start(TestProgram.newHome());
            Assert.Equal("N.m", new user_context().preferredUnits.unitFor(MeasurementType.Moment).nameId);
        }
    }
}
