/*
 * Drives the running macOS app's settings screen through its views and checks that the chosen
 * units, number notation and moment sign are stored and then shown on the home preview and the
 * design screen. Each test starts the app with TestProgram.start and finds the current screen
 * through the key window's CustomNavigationController. It presses buttons with trigger(), then
 * checks either fresh user_context instances or SVG text from views painted into SvgGraphics.
 * Starting the same home again stands for a relaunch with stored data. The tests that change
 * choices end by starting a new home, which brings the defaults back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using AppKit;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.design.controller;
using ixsavo.view.design.editor;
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
        /// <summary>
        /// Assert.IsType fails the test unless the navigation's current child is a
        /// NativeOsxController; its native View is then cast to INativeView to reach the portable
        /// screen behind it.
        /// </summary>
        static IPortableView currentScreen(CustomNavigationController navigation) =>
            ((INativeView)Assert.IsType<NativeOsxController>(navigation.currentChild).View).portableView;

        /// <summary>
        /// Joins every label's text with "|", so Assert.Contains can match a substring of any one
        /// label.
        /// </summary>
        static string texts(IPortableView view) => string.Join("|", texts((NSView)view.nativeView));
        /// <summary>
        /// Walks depth first: a view's own NSTextField children come first, then the text fields of
        /// each subview, recursively, at any depth.
        /// </summary>
        static IEnumerable<string> texts(NSView view) => view.Subviews.OfType<NSTextField>().Select(t => t.StringValue).Concat(view.Subviews.SelectMany(texts));

        /// <summary>
        /// Expects the home design list to be the current screen; it opens the settings from the
        /// home toolbar and returns the screen that is shown next.
        /// </summary>
        static ApplicationSettingsView openSettings()
        {
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            var toolbar = Assert.IsType<DesignListView>(currentScreen(navigation)).subviews.OfType<HomeTopToolbar>().Single();
            toolbar.subviews.OfType<RoundButtonUIViewEx>().Single(b => b.Text == "\uf013").trigger();
            var settings = Assert.IsType<ApplicationSettingsView>(currentScreen(navigation));
            // The layout runs before anything in the panel is queried or painted, so the subviews
            // have their frames.
            NSApplication.SharedApplication.KeyWindow.ContentView.LayoutSubtreeIfNeeded(); // the window's layout pass
            return settings;
        }

        [Fact]
        public void TheSettingsButtonShowsTheSettingsWhereAChosenUnitIsStoredAndBackReturnsHome()
        {
            // One home object is kept so that starting it again later keeps its stored data, while
            // TestProgram.newHome() gives the defaults.
            var home = TestProgram.newHome();
            TestProgram.start(home);
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            var toolbar = Assert.IsType<DesignListView>(currentScreen(navigation)).subviews.OfType<HomeTopToolbar>().Single();
            toolbar.subviews.OfType<RoundButtonUIViewEx>().Single(b => b.Text == "\uf013").trigger();

            var settings = Assert.IsType<ApplicationSettingsView>(currentScreen(navigation));
            NSApplication.SharedApplication.KeyWindow.ContentView.LayoutSubtreeIfNeeded(); // the window's layout pass
            // A new user_context is read after each step, so these checks see the stored
            // preference, not just the screen's state.
            Assert.Equal("N.m", new user_context().preferredUnits.unitFor(MeasurementType.Moment).nameId);
            settings.panel.unitsView.subviews.OfType<PortableButton>().Single(b => b.text == "kN.m").trigger();
            Assert.Equal("kN.m", new user_context().preferredUnits.unitFor(MeasurementType.Moment).nameId);

            // The number format shows an example in the stored notation; engineering is chosen on the screen.
            var numberFormat = settings.panel.numberFormattingSettingsView;
            // The default is scientific with 3 significant figures. In engineering notation the
            // exponent is a multiple of three, so 12300 becomes 12.3e3 instead of 1.23e4.
            Assert.Contains("Scientific format, 3 sigfigs, '1.23e4'", texts(numberFormat));
            numberFormat.subviews.OfType<PortableButton>().Single(b => b.text == "ENGINEERING").trigger();
            Assert.Contains("Engineering format, 3 sigfigs, '12.3e3'", texts(numberFormat));
            Assert.Equal("engineering", new user_context().numberDisplayNotation.type);
            // The moment sign convention: sagging positive until its button is pressed.
            var sign = settings.panel.signConventionSettingsView;
            // The screen starts unflipped, and pressing the "Sagging (+)" button stores
            // flipMomentSign as true.
            Assert.False(sign.invertMomentSign);
            sign.subviews.OfType<LabelButtonUIViewEx>().Single(b => b.Text == "Sagging (+)").trigger();
            Assert.True(new user_context().flipMomentSign);

            settings.subviews.OfType<SimpleNavigationTopToolbar>().Single().back_button.trigger();
            Assert.IsType<DesignListView>(currentScreen(navigation));

            // Restarting with the same home must keep the stored unit, and starting a new home
            // afterwards must bring back N.m.
            TestProgram.start(home);
            Assert.Equal("kN.m", new user_context().preferredUnits.unitFor(MeasurementType.Moment).nameId);
            settings = openSettings(); // the stored choices show again
            Assert.Contains("Engineering format, 3 sigfigs, '12.3e3'", texts(settings.panel.numberFormattingSettingsView));
            Assert.True(settings.panel.signConventionSettingsView.invertMomentSign);
            TestProgram.start(TestProgram.newHome());
            Assert.Equal("N.m", new user_context().preferredUnits.unitFor(MeasurementType.Moment).nameId);
        }
        [Fact]
        public void TheUnitAndNotationButtonsShowTheirNamesTheChosenUnitInTheSelectedColours()
        {
            TestProgram.start(TestProgram.newHome());
            var settings = openSettings();
            // Paints the single button with that text into a 500 by 50 SVG; Single throws if no
            // button, or more than one, has that text.
            string painted(IPortableView view, string name) { var g = new jalrofen.drawing.svg.SvgGraphics(500, 50); view.subviews.OfType<PortableButton>().Single(b => b.text == name).paint(g); return g.ToString(); }
            var m = painted(settings.panel.unitsView, "m");
            Assert.Contains("style=\"fill:#ffffff\">m<", m); // the chosen unit's name in white
            Assert.Contains("style=\"fill:#1e90ff;fill-opacity:0.749\"", m); // on the accent blue, not transparent
            // In SVG, later elements are drawn on top, so the label must come after the last blue
            // fill.
            Assert.True(m.IndexOf(">m<") > m.LastIndexOf("fill:#1e90ff"), m); // the name is painted over the blue, not hidden under it
            Assert.Contains(">ENGINEERING<", painted(settings.panel.numberFormattingSettingsView, "ENGINEERING"));
        }

        [Fact]
        public void TheHomePreviewShowsItsDesignInTheUsersUnitsNotationAndMomentSign()
        {
            var home = TestProgram.newHome();
            TestProgram.start(home);
            // The design is a 6 m simply supported beam with 10 kN downward at mid-span, E = 200e9
            // Pa and I = 1e-4 m^4. Each support takes 5 kN, which is about 1.12 kip. The peak
            // moment is PL/4 = 10000 × 6 / 4 = 15000 N.m, which is about 11.1 kip.ft.
            value_with_units m(double v) => new value_with_units(v, LengthUnits.Meter.key);
            PersistenceService.Default.ModelFileIO.save(new BeamAnalysisFile { modelId = "beam", title = "Beam", beamLength = m(6),
                material = new material_model { elasticModulus = new value_with_units(200e9, PressureUnits.Pa.key) },
                crossSection = new geometry_model { momentOfInertia = new value_with_units(1e-4, InertiaUnits.Meter.key) },
                supports = new HashSet<ConstraintModel> { new ConstraintModel { id = "A", type = "simple_support", position = m(0) }, new ConstraintModel { id = "B", type = "simple_support", position = m(6) } },
                pointLoads = new HashSet<LoadModel> { new LoadModel { id = "P", type = LoadType.Force, position = m(3), magnitude = new value_with_units(-10000, ForceUnits.Newton.key) } } });
            TestProgram.start(home);
            var settings = openSettings();
            // Each unit name matches exactly one button in the units view.
            foreach (var unit in new[] { "kip", "kip.ft" })
                settings.panel.unitsView.subviews.OfType<PortableButton>().Single(b => b.text == unit).trigger();
            settings.panel.numberFormattingSettingsView.subviews.OfType<PortableButton>().Single(b => b.text == "ENGINEERING").trigger();
            settings.panel.signConventionSettingsView.subviews.OfType<LabelButtonUIViewEx>().Single(b => b.Text == "Sagging (+)").trigger();
            settings.subviews.OfType<SimpleNavigationTopToolbar>().Single().back_button.trigger();
            var screen = Assert.IsType<DesignListView>(currentScreen((CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController));
            // Triggering the only card shows its read-only preview on the home screen, without
            // leaving it.
            screen.cardListView.subviews.OfType<DesignCardCellView>().Single().trigger();
            var preview = screen.subviews.OfType<ReadOnlyDesignView>().Single().contentScrollView;
            string painted(APortableView view) { var g = new jalrofen.drawing.svg.SvgGraphics(400, 400); view.paint(g); return g.ToString(); }
            // The text may be missing from the first paints. The loop repaints every 20 ms until
            // it appears or TestProgram.wait runs out, and the assertion below then reports any
            // failure.
            for (var deadline = DateTime.UtcNow + TestProgram.wait; !painted(preview.subviews.OfType<MomentDiagramView>().Single()).Contains(">-11.1 kip.ft<") && DateTime.UtcNow < deadline;) Thread.Sleep(20);
            Assert.Contains(">-11.1 kip.ft<", painted(preview.subviews.OfType<MomentDiagramView>().Single())); // PL/4 sagging, its sign inverted
            // Splitting on the label gives one more part than there are labels, so two reactions
            // give three parts.
            int reactions() => painted(preview.subviews.OfType<DesignBeamView>().Single()).Split(">1.12 kip<").Length - 1;
            for (var deadline = DateTime.UtcNow + TestProgram.wait; reactions() != 2 && DateTime.UtcNow < deadline;) Thread.Sleep(20);
            Assert.Equal(2, reactions()); // the reactions
            // Starting a new home resets the stored choices, so later tests see the defaults.
            TestProgram.start(TestProgram.newHome()); // the defaults again for the other tests
        }

        /// <summary>Opens the only stored design from its card's menu ("edit") and paints its beam until the drawing holds the text.</summary>
        static (string beam, DesignView screen, BeamDesignViewController controller) openAndPaint(string until)
        {
            // Expects the home list to hold exactly one design card.
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            // The card's first round button is the one whose menu is used; triggering it sets up
            // that menu, and item 0 opens the design screen.
            var ellipsis = ((DesignListView)currentScreen(navigation)).cardListView.subviews.OfType<DesignCardCellView>().Single().subviews.OfType<RoundButtonUIViewEx>().First();
            ellipsis.trigger();
            ((NSView)ellipsis.nativeView).Menu.PerformActionForItem(0);
            var screen = Assert.IsType<DesignView>(currentScreen(navigation));
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            // The loop has no exit condition. It returns either once the painting holds the text
            // or after the deadline with the last painting, so a timeout shows up in the caller's
            // assertions rather than here.
            for (var deadline = DateTime.UtcNow + TestProgram.wait; ; Thread.Sleep(20))
            {
                var g = new jalrofen.drawing.svg.SvgGraphics(beam.frame.width, beam.frame.height);
                beam.paint(g);
                // The controller is read from DesignView's non-public _appController field. If
                // that field is renamed, GetField returns null and the call throws.
                if (g.ToString().Contains(until) || DateTime.UtcNow > deadline)
                    return (g.ToString(), screen, (BeamDesignViewController)typeof(DesignView).GetField("_appController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen));
            }
        }

        [Fact]
        public void UnitsNotationAndMomentSignChosenInTheSettingsShowOnTheDesignScreen()
        {
            var home = TestProgram.newHome();
            TestProgram.start(home);
            value_with_units m(double v) => new value_with_units(v, LengthUnits.Meter.key);
            // Uses the same beam as the preview test, built with empty load and support sets that
            // are filled below, plus a deflection limit.
            var d = new BeamAnalysisFile { modelId = "beam", title = "Beam", beamLength = m(6), limits = new limits_model { deflectionLimitDenominator = 360 },
                material = new material_model { elasticModulus = new value_with_units(200e9, PressureUnits.Pa.key) },
                crossSection = new geometry_model { momentOfInertia = new value_with_units(1e-4, InertiaUnits.Meter.key) },
                pointLoads = new HashSet<LoadModel>(), distributedLoads = new HashSet<LoadModelEx>(), supports = new HashSet<ConstraintModel>() };
            d.supports.Add(new ConstraintModel { id = "A", type = "simple_support", position = m(0) });
            d.supports.Add(new ConstraintModel { id = "B", type = "simple_support", position = m(6) });
            d.pointLoads.Add(new LoadModel { id = "P", type = LoadType.Force, position = m(3), magnitude = new value_with_units(-10000, ForceUnits.Newton.key) });
            PersistenceService.Default.ModelFileIO.save(d);
            TestProgram.start(home);
            var settings = openSettings();
            // Sets feet, kips, kip.ft and ksi, so lengths, forces, moments and the modulus all
            // change unit.
            foreach (var unit in new[] { "ft", "kip", "kip.ft", "ksi" })
                settings.panel.unitsView.subviews.OfType<PortableButton>().Single(b => b.text == unit).trigger();
            settings.panel.numberFormattingSettingsView.subviews.OfType<PortableButton>().Single(b => b.text == "ENGINEERING").trigger();
            settings.panel.signConventionSettingsView.subviews.OfType<LabelButtonUIViewEx>().Single(b => b.Text == "Sagging (+)").trigger();
            settings.subviews.OfType<SimpleNavigationTopToolbar>().Single().back_button.trigger();
            // The first pass checks the current session. It then restarts the same home, so the
            // second pass checks that the choices survive a relaunch, and the second pass ends
            // with a new home.
            for (var restart = 0; restart < 2; restart++)
            {
                // 6 m, 5 kN at each support, 2.25 mm down at mid-span, 7.5 kN.m sagging under the ruler at 3/4 span.
                var (beam, screen, controller) = openAndPaint(">-7.38e-3 ft @ 9.84 ft<");
                // 6 m is 19.685 ft, which shows as 19.7 ft. Deflection is PL³/(48EI) = 10000 × 216
                // / (48 × 200e9 × 1e-4) = 0.00225 m, which is 7.38e-3 ft, drawn negative
                // (downward) at 3 m = 9.84 ft.
                Assert.Contains(">19.7 ft<", beam);
                Assert.Equal(2, beam.Split(">1.12 kip<").Length - 1);
                Assert.Contains(">-7.38e-3 ft @ 9.84 ft<", beam);
                var ruler = controller.diagramsView.rulerView;
                var overlay = screen.contentScrollView.subviews.OfType<DesignDiagramsView>().Single();
                // Builds a touch at horizontal position x, halfway down the ruler's frame.
                touch_args at(double x) => new touch_args { location = new jalrofen.vectors.Vector(x, ruler.frame.y + ruler.frame.height / 2) };
                // Drags the ruler from where it stands to three quarters of its frame's width.
                overlay.TouchesBegan(at(ruler.rulerScreenLocation));
                overlay.TouchesMoved(at(ruler.frame.x + ruler.frame.width * 3 / 4));
                overlay.TouchesEnded(at(ruler.frame.x + ruler.frame.width * 3 / 4));
                // The moment card is read from DiagramView's non-public "view" field, so renaming
                // that field breaks this line.
                var card = (ixsavo.view.design.diagrams.PlotListView)typeof(DiagramView).GetField("view", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(controller.momentDiagram);
                // At 4.5 m, M = 5000 × 1.5 = 7500 N.m, which is about 5.53 kip.ft; it is shown as
                // negative because the sign is flipped.
                Assert.Equal("M = -5.53 kip.ft", card.xyDataView.text);
                var rulerDrawn = new jalrofen.drawing.svg.SvgGraphics(overlay.frame.width, overlay.frame.height);
                overlay.paint(rulerDrawn);
                Assert.Contains(" ft span<", rulerDrawn.ToString()); // the ruler's place in the user's length unit
                var helper = (ixsavo.view.design.editor.diagrams.components.PlotViewGroupHelper)typeof(ixsavo.view.design.editor.diagrams.components.DiagramViewWithLimits).GetField("groupHelper", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(controller.momentDiagram);
                // The plot keeps its values in N.m: the 15000 N.m peak appears as -15000 once
                // flipped, compared to 3 decimal places.
                Assert.Equal(-15000, helper.plot.state.plot.Value.Item1.y.Min.value, 3); // PL/4 sagging at mid-span, drawn flipped
                var plot = new jalrofen.drawing.svg.SvgGraphics(400, 400);
                controller.momentDiagram.paint(plot);
                Assert.Contains(">-11.1 kip.ft<", plot.ToString()); // the plot's smallest value, in the card's units and notation
                var material = new jalrofen.drawing.svg.SvgGraphics(400, 400);
                // Every value input on the material card is painted into one SVG. 200e9 Pa is
                // about 29007 ksi, which engineering notation with 3 figures shows as 29.0e3.
                foreach (var input in screen.contentScrollView.subviews.OfType<ixsavo.view.design.materialcard.MaterialCardView>().Single().subviews.OfType<ixsavo.view.design.numpad.ValueWithUnitsInputView>()) input.paint(material);
                Assert.Contains("29.0e3 ksi<", material.ToString()); // E on the material card
                // The same home is started after the first pass and a new home after the second.
                TestProgram.start(restart == 0 ? home : TestProgram.newHome()); // then the defaults again for the other tests
            }
        }
    }
}
