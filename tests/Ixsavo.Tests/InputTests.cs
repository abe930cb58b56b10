/*
 * Drives the beam design screen through its input paths as a user would. Each test starts the
 * program on a home folder holding one stored design and opens it from the home card's menu. It
 * then types into native text fields, presses numpad keys or taps the drawn beam. A tap on a
 * length label or an icon opens the numpad, and a tap on empty beam space ends the numpad's
 * session so its value is written or refused. The checks read the controller's model, its revision
 * counter, the undo button and the calculation results, and two tests restart on the same home to
 * see what was stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using AppKit;
using Foundation;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.osx.view;
using ixsavo.view.design.controller;
using ixsavo.view.design.editor;
using ixsavo.view.design.numpad;
using ixsavo.view.home;
using jalrofen.app;
using jalrofen.numerics;
using jalrofen.vectors;
using jalrofen.view;
using jalrofen.nativeEvent;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>What the user types (native text fields, the numpad) and the keys and drags of a read-only revision, on the design screen opened from the home screen.</summary>
    public class InputTests
    {
        /// <summary>
        /// Span in metres and load in newtons; every expected place and deflection below is worked
        /// from these, so changing them moves the asserted numbers.
        /// </summary>
        const double L = 6, P = 10000;

        /// <summary>
        /// Wraps a number as a length in metres, the unit the stored design and the model asserts
        /// use.
        /// </summary>
        static value_with_units m(double v) => new value_with_units(v, LengthUnits.Meter.key);

        /// <summary>
        /// Read afresh on each use, because starting the program again or navigating replaces the
        /// key window's content and its current child.
        /// </summary>
        static CustomNavigationController navigation => (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;

        /// <summary>
        /// The portable view behind whatever screen the navigation controller shows now; tests cast
        /// it to the screen they expect next.
        /// </summary>
        static IPortableView shown => ((INativeView)navigation.currentChild.View).portableView;

        /// <summary>A 6 m beam on supports at both ends with 10 kN at its middle, stored, then opened with the home screen's "edit".</summary>
        static (string home, DesignView screen, BeamDesignViewController controller, DesignBeamView beam) open(string home = null)
        {
            // With no home given, a new home is made, the program started on it and the design
            // saved, and the second start below then lists it. Passing the home from an earlier
            // call skips the save, so what that test stored is what opens.
            if (home == null)
            {
                TestProgram.start(home = TestProgram.newHome());
                var d = new BeamAnalysisFile {
                    modelId = "beam", title = "Beam", beamLength = m(L),
                    material = new material_model { elasticModulus = new value_with_units(200e9, PressureUnits.Pa.key) },
                    crossSection = new geometry_model { momentOfInertia = new value_with_units(1e-4, InertiaUnits.Meter.key), area = new value_with_units(0.01, AreaUnits.Meter.key) },
                    limits = new limits_model { deflectionLimitDenominator = 360 },
                    pointLoads = new HashSet<LoadModel>(), distributedLoads = new HashSet<LoadModelEx>(), supports = new HashSet<ConstraintModel>(),
                };
                d.supports.Add(new ConstraintModel { id = "A", type = "simple_support", position = m(0) });
                d.supports.Add(new ConstraintModel { id = "B", type = "hinge_support", position = m(L) });
                d.pointLoads.Add(new LoadModel { id = "P", type = LoadType.Force, position = m(L / 2), magnitude = new value_with_units(-P, ForceUnits.Newton.key) });
                PersistenceService.Default.ModelFileIO.save(d);
            }
            TestProgram.start(home);
            // The single design card's first round button opens its menu, and item 0 of that menu
            // must bring up the design screen or Assert.IsType fails.
            var ellipsis = ((DesignListView)shown).cardListView.subviews.OfType<DesignCardCellView>().Single().subviews.OfType<RoundButtonUIViewEx>().First();
            ellipsis.trigger();
            ((NSView)ellipsis.nativeView).Menu.PerformActionForItem(0);
            var screen = Assert.IsType<DesignView>(shown);
            // The screen's controller sits in a private field read by reflection; renaming that
            // field breaks every test here.
            var controller = (BeamDesignViewController)typeof(DesignView).GetField("_appController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            // The beam view is drawn once over its whole frame before any tap, and the icon
            // rectangles that on() reads are taken after this draw.
            NativeEventCoordinator.shouldDrawRectangle(beam, new jalrofen.drawing.rectangle(0, 0, beam.frame.width, beam.frame.height));
            return (home, screen, controller, beam);
        }

        /// <summary>
        /// Begins and ends a touch at one point with zero velocity, so no drag is made between the
        /// two calls.
        /// </summary>
        static void tap(APortableView view, Vector location)
        {
            var args = new touch_args { location = location, velocity = Vector.Zero };
            view.TouchesBegan(args);
            view.TouchesEnded(args);
        }

        /// <summary>Clears the numpad's field (once its session started) and types the keys.</summary>
        static void type(BeamDesignViewController controller, params string[] keys)
        {
            // Polls every 20 ms until the numpad's editing session has started or TestProgram.wait
            // runs out, and goes on to press keys either way.
            for (var deadline = DateTime.UtcNow + TestProgram.wait; !controller.numpadView.isEditing && DateTime.UtcNow < deadline; )
                Thread.Sleep(20);
            var buttons = controller.numpadView.subviews.OfType<NumpadButton>().ToArray();
            // Twelve presses of the erase key empty a field of up to twelve characters; with no
            // keys given the call only clears, which the tests use to start from an empty field.
            for (var n = 0; n < 12; n++)
                buttons.Single(k => k.Text == "\u232b").trigger();
            foreach (var key in keys)
                buttons.Single(k => k.Text == key).trigger();
        }

        /// <summary>The middle of the load's or support's icon on the beam.</summary>
        static Vector on(DesignBeamView beam, string id) => (Vector)beam.controller.view.loadViewList.Single(v => v.controller.Model.id == id).touchRectangle.Midpoint();

        /// <summary>
        /// Retries every 20 ms until the test holds or TestProgram.wait runs out, then asserts once
        /// more so a timeout fails on the last reading.
        /// </summary>
        static void waitFor(Func<bool> test)
        {
            for (var deadline = DateTime.UtcNow + TestProgram.wait; !test() && DateTime.UtcNow < deadline; )
                Thread.Sleep(20);
            Assert.True(test());
        }

        [Fact]
        public void ATitleTypedInItsFieldIsOneRevisionShownAfterARestart()
        {
            var (home, screen, controller, _) = open();
            // The annotations card has one text box; its native NSTextField is set directly and
            // its delegate told of each change, as typing would.
            var field = (NSTextField)screen.contentScrollView.subviews.OfType<AnnotationsView>().Single().subviews.OfType<PortableTextBox>().Single().nativeView;
            for (var time = 0; time < 2; time++) // typed key by key and its editing ended; then the same text typed again
            {
                field.StringValue = "";
                foreach (var key in "Footbridge")
                {
                    field.StringValue += key;
                    // One change notification per appended letter, so "Footbridge" sends ten
                    // before editing ends.
                    field.Delegate.Changed(new NSNotification("NSControlTextDidChangeNotification", field));
                }
                field.Delegate.EditingEnded(new NSNotification("NSControlTextDidEndEditingNotification", field));
                Assert.Equal("2", controller.beamModel.revision); // one revision for the edit, none for the same text again
            }
            (_, screen, _, _) = open(home);
            // After the restart the title comes from the stored design, not from the earlier
            // screen's field.
            var title = screen.contentScrollView.subviews.OfType<AnnotationsView>().Single().subviews.OfType<PortableTextBox>().Single();
            Assert.Equal("Footbridge", ((NSTextField)title.nativeView).StringValue);
        }

        [Fact]
        public void TheSectionLibraryListsWhatItsSearchFieldIsTyped()
        {
            var (_, screen, _, _) = open();
            // The geometry card's only round button opens the section library.
            screen.contentScrollView.subviews.OfType<ixsavo.view.design.geometrycard.GeometryCardView>().Single().subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
            var library = Assert.IsType<ixsavo.view.geometrylibrary.SelectCrossSectionPanel>(shown);
            var rows = library.subviews.OfType<ixsavo.view.crosssections.library.GeometryListView>().Single().nativeView;
            // More than one row before the search, so a single row afterwards shows the filter
            // worked.
            Assert.True(rows.subviews.Length > 1);
            var field = (NSTextField)library.subviews.OfType<PortableSearchBar>().Single().nativeView;
            field.StringValue = "w12";
            field.Delegate.Changed(new NSNotification("NSControlTextDidChangeNotification", field));
            // The filtered rows arrive through the main-thread queue, so each poll drains it
            // before counting.
            waitFor(() => { MainThreadQueue.Drain(); return rows.subviews.Length == 1; });
            // The lower-case "w12" still leaves W12X26 as the one row.
            Assert.Equal("W12X26", ((beamer.crosssection.info.ShapeInfo)((PortableCellView)rows.subviews.Single().portableView).model).designationFPS);
        }

        [Fact]
        public void InertiaAreaAndStiffnessTypedOnTheNumpadReachTheCalculation()
        {
            var (_, screen, controller, beam) = open();
            var results = new List<SHBeamCalculationResult>();
            // The list is locked both here and in the polling below, since the handler and the
            // test may run on different threads.
            controller.calculationController.BeamCalculated += r => { lock (results) results.Add(r); };
            var cards = screen.contentScrollView.subviews;
            var section = cards.OfType<ixsavo.view.design.geometrycard.GeometryCardView>().Single().subviews.OfType<ValueWithUnitsInputView>().ToArray();
            // The material input is picked by its current value, the stored 200e9 Pa.
            var e = cards.OfType<ixsavo.view.design.materialcard.MaterialCardView>().Single().subviews.OfType<ValueWithUnitsInputView>().Single(i => i.value?.ComputedValueWithUnits?.value == 200e9);
            // Inertia gets 3, area 2 and E 5, each a single key taken in the input's model units.
            foreach (var (input, key) in new[] { (section[0], "3"), (section[1], "2"), (e, "5") })
            {
                input.TouchesEnded(new touch_args { location = new Vector(10, 10) }); // a touch on the next input ends the last one's session
                type(controller, key);
            }
            // A tap near the top middle of the beam view, away from the icons, ends the last
            // input's session so its value is written.
            tap(beam, new Vector(beam.frame.width / 2, 4));
            // As in the title test, where one edit gives "2", three edits give "4", so only the
            // calculation of the fully edited model is waited for.
            Func<SHBeamCalculationResult, bool> typed = r => ((BeamAnalysisFile)r.model).revision == "4";
            waitFor(() => { lock (results) return results.Any(typed); });
            var last = results.Last(typed);
            var d = (BeamAnalysisFile)last.model;
            Assert.Equal((3, 2, 5), (d.crossSection.momentOfInertia.value, d.crossSection.area.value, d.material.elasticModulus.value));
            Assert.Equal("4", d.revision); // each input's edit one revision, whatever keys it took
            // PL³/48EI with P = 10000, L = 6, E = 5, I = 3 is 10000·216/720 = 3000, negative
            // because the load points down.
            Assert.Equal(-P * L * L * L / (48 * 5 * 3), last.results.summary.Value.minDeflection.value, 6);
        }

        [Fact]
        public void OneLengthTypedOnTheNumpadIsOneUndo()
        {
            var (_, screen, controller, beam) = open();
            var view = beam.controller.view;
            // Scans 200 points straight down from the midpoint between the beam's ends and taps
            // the first one on the length label, wherever the label is drawn.
            tap(beam, Enumerable.Range(0, 200).Select(dy => new Vector((view.beamA.x + view.beamB.x) / 2, view.beamA.y + dy)).First(v => view.beamLengthLabelAt(v) != null));
            // This session's numpad controller; the same object after the tap below shows the
            // session was kept.
            var label = controller.numpadController;
            type(controller); // an empty length is refused: the session goes on
            tap(beam, new Vector(beam.frame.width / 2, 4));
            Assert.Same(label, controller.numpadController);
            type(controller, "6", ".", "5");
            tap(beam, new Vector(beam.frame.width / 2, 4));
            // With 6.5 typed, the tap ends the session and the numpad controller is gone.
            Assert.Null(controller.numpadController);
            // The new revision is polled, not read once, because the model update may land later.
            waitFor(() => controller.beamModel.revision == "2");
            Assert.Equal(6.5, controller.beamModel.beamLength.value, 9);
            // The undo button is found in the top toolbar by its glyph.
            var undo = screen.contentScrollView.subviews.OfType<DesignViewTopToolbar>().Single().subviews.OfType<RoundButtonUIViewEx>().Single(b => b.Text == "\uf0e2");
            undo.trigger();
            Assert.Equal(L, controller.beamModel.beamLength.value, 9);
            // One undo restores 6 m and leaves nothing to undo, so the three keys and the refused
            // empty entry made a single undo step.
            Assert.False(undo.isEnabled);
        }

        [Fact]
        public void ALengthTypedInInchesByClicksOnTheNumpadKeysIsStoredInMetres()
        {
            var (_, _, controller, beam) = open();
            tap(beam, on(beam, "P")); // a touch on the load puts its place in the numpad
            // Clears the shown place so the typed digits are the whole value.
            type(controller);
            foreach (var key in new[] { "in", "1", "2" }) // a unit key turns the number shown to its unit: it comes first
                TestProgram.click(controller.numpadView.subviews.OfType<NumpadButton>().Single(k => k.Text == key));
            tap(beam, new Vector(beam.frame.width / 2, 4));
            // 12 in × 0.0254 m per inch = 0.3048 m, stored in metres.
            Assert.Equal(0.3048, controller.beamModel.pointLoads.Single().position.value, 9);
        }

        [Fact]
        public void APlaceTypedBeyondTheBeamsEndIsRefused()
        {
            var (_, _, controller, beam) = open();
            tap(beam, on(beam, "P"));
            type(controller);
            // 999 in the metre unit the numpad opens with lies far past the 6 m beam.
            foreach (var key in new[] { "9", "9", "9" })
                TestProgram.click(controller.numpadView.subviews.OfType<NumpadButton>().Single(k => k.Text == key));
            tap(beam, new Vector(beam.frame.width / 2, 4));
            // The load stays at mid-span, 3 m.
            Assert.Equal(L / 2, controller.beamModel.pointLoads.Single().position.value, 9);
        }

        [Fact]
        public void WithInchPoundSettingsALoadsPlaceAndMagnitudeOpenTheNumpadInInchesAndPounds()
        {
            // open() only makes the home and stores the design here; the program is then restarted
            // on that home.
            var home = open().home;
            TestProgram.start(home);
            ((DesignListView)shown).subviews.OfType<HomeTopToolbar>().Single().subviews.OfType<RoundButtonUIViewEx>().Single(b => b.Text == "\uf013").trigger();
            var settings = (ixsavo.view.settings.ApplicationSettingsView)shown;
            // Pressing "in" and "lb" sets the user's length and force units.
            foreach (var unit in new[] { "in", "lb" })
                settings.panel.unitsView.subviews.OfType<PortableButton>().Single(b => b.text == unit).trigger();
            settings.subviews.OfType<ixsavo.view.components.SimpleNavigationTopToolbar>().Single().back_button.trigger();
            // Reopened so the design screen reads the new settings.
            var (_, _, controller, beam) = open(home);
            var view = beam.controller.view;
            // The numpad's unit id and its number rounded to two places, e.g. "in 236.22".
            string opened() => controller.numpadController.value.units?.nameId + " " + Math.Round(controller.numpadController.value.Number, 2);
            tap(beam, Enumerable.Range(0, 200).Select(dy => new Vector((view.beamA.x + view.beamB.x) / 2, view.beamA.y + dy)).First(v => view.beamLengthLabelAt(v) != null));
            // 6 m ÷ 0.0254 m per inch = 236.22 in.
            Assert.Equal("in 236.22", opened()); // the beam's length
            tap(beam, on(beam, "P"));
            // 3 m ÷ 0.0254 = 118.11 in.
            Assert.Equal("in 118.11", opened()); // the load's place
            // A second tap on the same icon moves the numpad from the load's place to its
            // magnitude.
            tap(beam, on(beam, "P"));
            // -10000 N ÷ 4.44822 N per pound-force ≈ -2248.09.
            Assert.Equal("lb -2248.09", opened()); // its magnitude
            TestProgram.start(TestProgram.newHome()); // the defaults again for the other tests
        }
    }
}
