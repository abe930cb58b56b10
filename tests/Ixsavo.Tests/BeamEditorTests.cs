/*
 * End-to-end tests of the beam design screen, driven through the test app. Each test opens a saved
 * design from the home screen's card menu. It then taps, clicks, drags and types on the beam view
 * and the numpad, and checks the beam model, the background calculation results and the painted
 * output. openDesign saves a 6 m beam with one simple support at 0 and a downward 10 kN force at 3
 * m. With a second support at 6 m, each support takes 5 kN. Calculation results arrive through
 * BeamCalculated while the test runs, so they are collected in a list under a lock. Helpers poll
 * every 20 ms until a deadline of TestProgram.wait.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using AppKit;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.osx.view;
using ixsavo.view.beam;
using ixsavo.view.design.controller;
using ixsavo.view.design.editor;
using ixsavo.view.home;
using jalrofen.app;
using jalrofen.numerics;
using jalrofen.vectors;
using jalrofen.view;
using jalrofen.nativeEvent;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>The design editor's beam and annotations, reached from the home screen's "edit".</summary>
    public class BeamEditorTests
    {
        /// <summary>
        /// Beam length in metres and the middle load's size in newtons; the expected reactions are
        /// written in terms of them. For example, each of two end supports takes P/2 = 5000 N.
        /// </summary>
        const double L = 6, P = 10000;

        /// <summary>
        /// A length in metres, with the unit key the model stores.
        /// </summary>
        static value_with_units m(double v) => new value_with_units(v, LengthUnits.Meter.key);

        /// <summary>A 6 m beam on a simple support at its left end, with a 10 kN load at its middle (unstable until a second support is added)
        /// and the distributed load given.</summary>
        static (DesignView screen, BeamDesignViewController controller) openDesign(LoadModelEx distributed = null)
        {
            // The app is started before the save and again after it, and the design list is read
            // after the second start.
            var home = TestProgram.newHome();
            TestProgram.start(home);
            var d = new BeamAnalysisFile {
                modelId = "beam", title = "Beam", beamLength = m(L),
                material = new material_model { elasticModulus = new value_with_units(200e9, PressureUnits.Pa.key) },
                crossSection = new geometry_model { momentOfInertia = new value_with_units(1e-4, InertiaUnits.Meter.key) },
                limits = new limits_model { deflectionLimitDenominator = 360 },
                pointLoads = new HashSet<LoadModel>(), distributedLoads = new HashSet<LoadModelEx>(), supports = new HashSet<ConstraintModel>(),
            };
            // With only one simple support, the design starts unstable, as
            // TheMessageViewFollowsTheSupports checks through its message.
            d.supports.Add(new ConstraintModel { id = "A", type = "simple_support", position = m(0) });
            d.pointLoads.Add(new LoadModel { id = "P", type = LoadType.Force, position = m(L / 2), magnitude = new value_with_units(-P, ForceUnits.Newton.key) });
            if (distributed != null)
                d.distributedLoads.Add(distributed);
            // Saved under the modelId "beam", the key that the annotation tests read back through
            // ModelFileIO.get.
            PersistenceService.Default.ModelFileIO.save(d);
            PersistenceService.Default.listAllKeysSortedByTime(default, "design");
            TestProgram.start(home);
            // The key window's content controller is the navigation stack; its current child shows
            // the home list until the menu item opens the design.
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            var list = (DesignListView)((INativeView)navigation.currentChild.View).portableView;
            // Single requires exactly one design card, the one saved above.
            var card = list.cardListView.subviews.OfType<DesignCardCellView>().Single();
            // The card's first round button is the ellipsis. Triggering it and then performing
            // item 0 of its native menu opens the design.
            var ellipsis = card.subviews.OfType<RoundButtonUIViewEx>().First();
            ellipsis.trigger();
            ((NSView)ellipsis.nativeView).Menu.PerformActionForItem(0);
            // After the menu action, the navigation's current child must show a DesignView, or
            // IsType fails the test.
            var screen = Assert.IsType<DesignView>(((INativeView)navigation.currentChild.View).portableView);
            // The controller is read from the screen's non-public _appController field by
            // reflection, because the tests check its models, numpad and calculations.
            var controller = (BeamDesignViewController)typeof(DesignView).GetField("_appController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
            return (screen, controller);
        }

        /// <summary>
        /// A touch at the location with zero velocity, in the beam view's coordinates.
        /// </summary>
        static touch_args at(Vector location) => new touch_args { location = location, velocity = Vector.Zero };

        /// <summary>
        /// Draws the view's whole frame through the native event coordinator. Tests call this
        /// before reading the frames of palette buttons and load views.
        /// </summary>
        static void paint(IPortableView view) => NativeEventCoordinator.shouldDrawRectangle(view, new jalrofen.drawing.rectangle(0, 0, view.frame.width, view.frame.height));

        static void tap(APortableView view, Vector location)
        {
            // A tap is a begin and an end at the same point, with no move in between.
            view.TouchesBegan(at(location));
            view.TouchesEnded(at(location));
        }

        /// <summary>The first calculation (after the throttle) that the test holds for.</summary>
        static ixsavo.model.calculation.SHBeamCalculationResult waitFor(List<ixsavo.model.calculation.SHBeamCalculationResult> results, Func<ixsavo.model.calculation.SHBeamCalculationResult, bool> test)
        {
            // Polls under the list's lock, because the BeamCalculated handler adds results to it.
            // Returns the first match, including results that came before the call. Throws
            // TimeoutException once TestProgram.wait has passed.
            var deadline = DateTime.UtcNow + TestProgram.wait;
            while (DateTime.UtcNow < deadline)
            {
                lock (results)
                    if (results.FirstOrDefault(test) is var r && r != null)
                        return r;
                Thread.Sleep(20);
            }
            throw new TimeoutException("no such calculation");
        }

        [Fact]
        public void ASupportAndAForceAddedFromThePaletteChangeTheReactions()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            Assert.True(beam.frame.width > 0);
            var results = new List<ixsavo.model.calculation.SHBeamCalculationResult>();
            // Subscribed before any edit, so every later calculation is recorded.
            controller.calculationController.BeamCalculated += r => { lock (results) results.Add(r); };
            paint(beam);
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger(); // the beam panel's add button shows the palette
            Assert.True(beam.controller.displayAddLoadButton);
            paint(beam);
            var simple = beam.controller.view.addLoadButtons.Buttons.OfType<ixsavo.view.beam.buttons.SimpleButton>().Single();
            // A tap on the simple-support button adds a support; the assertions below expect it at
            // L = 6 m.
            tap(beam, (Vector)simple.frame.Midpoint());
            Assert.Equal(2, controller.beamModel.supports.Count);
            var added = controller.beamModel.supports.Single(s => s.id != "A");
            Assert.Equal(L, added.position.value, 6);
            // Waits for a result that includes the new support. With supports at 0 and 6 m and P
            // at 3 m, each support takes P/2 = 5000 N.
            var result = waitFor(results, r => r.results.reactions.byId().ContainsKey(added.id));
            Assert.Equal(P / 2, result.results.reactions.byId()["A"].force, 6);
            Assert.Equal(P / 2, result.results.reactions.byId()[added.id].force, 6);
            // The beam shows each support's reaction and the bent beam.
            waitForBeam(beam, "A", P / 2);
            // Each support's shown reaction must reach P/2 before the bending curve is checked.
            waitForBeam(beam, added.id, P / 2);
            Assert.NotNull(beam.controller.view.state.maybeBendingCurve);

            // A point force from the palette lands at the beam's right end, over the new support.
            paint(beam);
            // The palette's point force also lands at 6 m, over the new support.
            tap(beam, (Vector)beam.controller.view.addLoadButtons.Buttons.OfType<ixsavo.view.beam.buttons.ForceButton>().Single().frame.Midpoint());
            var force = controller.beamModel.pointLoads.Single(l => l.id != "P");
            Assert.Equal(L, force.position.value, 6);
            // A force at 6 m adds only to the right support, giving P/2 minus its magnitude. For
            // example, a magnitude of -1000 N would give 6000 N, more than P/2 + 1. A stays at
            // P/2.
            result = waitFor(results, r => r.results.reactions.byId().TryGetValue(added.id, out var c) && c.force > P / 2 + 1);
            Assert.Equal(P / 2 - force.magnitude.value, result.results.reactions.byId()[added.id].force, 6);
            Assert.Equal(P / 2, result.results.reactions.byId()["A"].force, 6);

            // A hinge (pinned) support dragged from the palette with five moves: one support, the design's, where the drag leaves it.
            paint(beam);
            var from = (Vector)beam.controller.view.addLoadButtons.Buttons.OfType<ixsavo.view.beam.buttons.HingeButton>().Single().frame.Midpoint();
            // Target in view coordinates: the beam's left end plus L/3 = 2 m times
            // screenPerModelLength, on the beam's centre line.
            var to = new Vector(beam.controller.view.trimmedLoadLocationLeft.x + beam.controller.view.screenPerModelLength * L / 3, beam.controller.view.screenBeamCenter);
            beam.TouchesBegan(at(from));
            // Five moves at fifths of the path; at i = 5 the last move sits exactly on the target
            // before release.
            for (var i = 1; i <= 5; i++)
                beam.TouchesMoved(at(new Vector(from.x + (to.x - from.x) * i / 5, from.y + (to.y - from.y) * i / 5)));
            beam.TouchesEnded(at(to));
            // The single support of hinge type must sit at 2 m, checked only to two decimals.
            Assert.Equal(L / 3, Assert.Single(controller.beamModel.supports, s => s.type == "hinge_support").position.value, 2);
        }

        /// <summary>Waits until the beam shows the reaction at the support.</summary>
        static void waitForBeam(DesignBeamView beam, string id, double reaction)
        {
            var deadline = DateTime.UtcNow + TestProgram.wait;
            double shown;
            // Reads the load-bearing value shown by the support's controller, or NaN while the
            // controller or its snapshot is missing. NaN never passes the <= test, so the loop
            // keeps waiting until the deadline.
            while (!(Math.Abs((shown = beam.controller.getLoadControllerByUniqueId(id)?.PhysicsController.physicsSnapshot?.loadBearing ?? double.NaN) - reaction) <= 1e-6) && DateTime.UtcNow < deadline)
                Thread.Sleep(20);
            // After a timeout, the last value read is asserted, so the failure reports what was
            // shown.
            Assert.Equal(reaction, shown, 6);
        }

        /// <summary>The beam painted into an SVG, once what is drawn holds (the results come in the background).</summary>
        static string drawnWhen(DesignBeamView beam, Func<string, bool> test)
        {
            // Paints into a fresh SVG every 20 ms until the test holds or the deadline passes. The
            // last SVG is returned either way, leaving the caller's assertion to fail.
            for (var deadline = DateTime.UtcNow + TestProgram.wait; ; Thread.Sleep(20))
            {
                var g = new jalrofen.drawing.svg.SvgGraphics(beam.frame.width, beam.frame.height);
                beam.paint(g);
                if (test(g.ToString()) || DateTime.UtcNow > deadline)
                    return g.ToString();
            }
        }

        /// <summary>Adds a simple support at the beam's right end from the palette and puts the palette away.</summary>
        static string addRightSupport(DesignBeamView beam, BeamDesignViewController controller)
        {
            // Painted first so that the palette's round button and the buttons it shows have
            // frames before they are triggered and tapped.
            paint(beam);
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
            paint(beam);
            tap(beam, (Vector)beam.controller.view.addLoadButtons.Buttons.OfType<ixsavo.view.beam.buttons.SimpleButton>().Single().frame.Midpoint());
            // The second trigger puts the palette away again.
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
            paint(beam);
            // Throws unless the tap added exactly one support besides A.
            return controller.beamModel.supports.Single(s => s.id != "A").id;
        }

        /// <summary>Waits for the numpad session (it starts in the background).</summary>
        static ixsavo.view.design.numpad.HookableNumpadView editing(BeamDesignViewController controller)
        {
            var numpad = controller.numpadView;
            var deadline = DateTime.UtcNow + TestProgram.wait;
            // The numpad's session starts in the background, so isEditing is polled up to
            // TestProgram.wait.
            while (!numpad.isEditing && DateTime.UtcNow < deadline)
                Thread.Sleep(20);
            Assert.True(numpad.isEditing);
            return numpad;
        }

        /// <summary>Clears the numpad's field and types the keys.</summary>
        static void type(BeamDesignViewController controller, params string[] keys)
        {
            var numpad = editing(controller);
            var buttons = numpad.subviews.OfType<ixsavo.view.design.numpad.NumpadButton>().ToArray();
            for (var n = 0; n < 12; n++)
                buttons.Single(k => k.Text == "\u232b").trigger();
            foreach (var key in keys)
                buttons.Single(k => k.Text == key).trigger();
        }

        /// <summary>
        /// Midpoint of the touch rectangle of the load view whose model has this id, in beam view
        /// coordinates. Single throws if there is no such view, or more than one.
        /// </summary>
        internal static Vector on(DesignBeamView beam, string id) =>
            (Vector)beam.controller.view.loadViewList.Single(v => v.controller.Model.id == id).touchRectangle.Midpoint();

        /// <summary>The window location of a place on the beam card.</summary>
        internal static CoreGraphics.CGPoint inWindow(DesignBeamView beam, Vector p)
        {
            // The window origin expressed in the beam view's coordinates. Subtracting it maps a
            // view point into the window. For example, a view placed at (100, 50) gives o = (-100,
            // -50), so (10, 10) becomes (110, 60).
            var o = ((NSView)beam.nativeView).ConvertPointFromView(new CoreGraphics.CGPoint(0, 0), null);
            return new CoreGraphics.CGPoint(p.x - o.X, p.y - o.Y);
        }

        [Fact]
        public void ALoadAddedFromThePaletteIsClickedAtItsIconAndDragged()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            paint(beam);
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
            paint(beam);
            // Each palette button and its glyph is drawn within the card.
            const string start = "<path d=\"M([-\\d.]+) ([-\\d.]+)[^>]*?(?:transform=\"matrix\\(1 0 0 1 ([-\\d.]+) ([-\\d.]+)\\)\")?/>";
            // Checks every path's start point in the first SVG painted, while the palette is
            // shown.
            foreach (System.Text.RegularExpressions.Match p in System.Text.RegularExpressions.Regex.Matches(drawnWhen(beam, _ => true), start))
            {
                // A group that did not match reads as 0, so a path without a transform is checked
                // at its own start point.
                double at(int i) => p.Groups[i].Success ? double.Parse(p.Groups[i].Value, System.Globalization.CultureInfo.InvariantCulture) : 0;
                // The start plus the translation must fall within the card's width and height.
                Assert.InRange(at(1) + at(3), 0, beam.frame.width);
                Assert.InRange(at(2) + at(4), 0, beam.frame.height);
            }
            // A real window click on the force button; the palette puts the new force at the
            // beam's right end.
            TestProgram.click(inWindow(beam, (Vector)beam.controller.view.addLoadButtons.Buttons.OfType<ixsavo.view.beam.buttons.ForceButton>().Single().frame.Midpoint()));
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger(); // the palette is put away
            paint(beam);
            var force = controller.beamModel.pointLoads.Single(l => l.id != "P");
            Assert.Equal(L, force.position.value, 6); // at the beam's right end
            var view = beam.controller.view;
            var icon = on(beam, force.id);
            // Dragged from the icon to the place 2 m from the left end, at the icon's own height.
            TestProgram.drag(inWindow(beam, icon), inWindow(beam, new Vector(view.trimmedLoadLocationLeft.x + 2 * view.screenPerModelLength, icon.y)));
            Assert.Equal(2, force.position.value, 6);
        }

        [Fact]
        public void AMomentAddedFromThePaletteIsDrawnOnTheBeamInItsGlyphsShape()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            paint(beam);
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
            paint(beam);
            // The moment button's centre, which both locates its glyph and is tapped below.
            var button = (Vector)beam.controller.view.addLoadButtons.Buttons.OfType<ixsavo.view.beam.buttons.MomentButton>().Single().frame.Midpoint();
            // The strokes as drawn (start and end), in the order drawn: the palette's glyph is drawn from the corner of its 16 by 20 box
            // about the button's centre, the moment's icon on the beam from its view's.
            static double[][] strokes(string svg, string transform) => System.Text.RegularExpressions.Regex.Matches(svg,
                    "<path d=\"M([-\\d.]+) ([-\\d.]+)L([-\\d.]+) ([-\\d.]+)\"[^>]*transform=\"matrix\\(1 0 0 1 " + transform + "\\)\"/>")
                .Select(p => Enumerable.Range(1, 4).Select(i => double.Parse(p.Groups[i].Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray()).ToArray();
            // Palette strokes are the ones translated to the centre less 8 and 10, printed with at
            // most three decimals. For example, a centre at (100.5, 40) matches "92.5 30".
            var glyph = strokes(drawnWhen(beam, _ => true), FormattableString.Invariant($"{button.x - 8:0.###} {button.y - 10:0.###}"));
            tap(beam, button);
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger(); // the palette is put away
            paint(beam);
            var moment = beam.controller.view.loadViewList.Single(v => v.controller.Model.type == LoadType.Moment);
            var g = new jalrofen.drawing.svg.SvgGraphics(beam.frame.width, beam.frame.height);
            moment.render(g);
            // The beam's moment icon strokes are the ones drawn with a "-8 0" translation.
            var icon = strokes(g.ToString(), "-8 0");
            // The beam draws its icons squeezed upright: each stroke's ends, from the first stroke's start, across as drawn and
            // upright against the icon's tallest stroke, are the glyph's.
            static double[][] shape(double[][] s)
            {
                // The x values become offsets from the first stroke's start; the y offsets are
                // divided by the tallest stroke. For example, with a first start of (0, 4) and a
                // tallest stroke of 10, a stroke from (3, 4) to (3, 14) becomes (3, 0, 3, 1).
                var height = s.Max(k => Math.Abs(k[3] - k[1]));
                return s.Select(k => new[] { k[0] - s[0][0], (k[1] - s[0][1]) / height, k[2] - s[0][0], (k[3] - s[0][1]) / height }).ToArray();
            }
            Assert.Equal(glyph.Length, icon.Length);
            // Same stroke count, and each normalised pair agrees within 0.01 in all four numbers.
            Assert.All(shape(glyph).Zip(shape(icon)), p => Assert.Equal(p.First, p.Second, (a, b) => Math.Abs(a - b) < 0.01));
        }

        /// <summary>The window location of the place x m along the beam, at the height of the load's icon.</summary>
        static CoreGraphics.CGPoint along(DesignBeamView beam, string id, double x) =>
            inWindow(beam, new Vector(beam.controller.view.trimmedLoadLocationLeft.x + x * beam.controller.view.screenPerModelLength, on(beam, id).y));

        [Fact]
        public void ALoadDraggedASecondTimeStaysWhereItIsReleased()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            addRightSupport(beam, controller);
            // First drag, to 2 m.
            TestProgram.drag(inWindow(beam, on(beam, "P")), along(beam, "P", 2));
            Assert.Equal(2, controller.beamModel.pointLoads.Single().position.value, 6);
            // Waits until the numpad session opened by the first drag is running, then repaints so
            // that the load's icon is read at its new place.
            editing(controller);
            paint(beam);
            // Second drag of the same load, to 5 m, which must be kept.
            TestProgram.drag(inWindow(beam, on(beam, "P")), along(beam, "P", 5));
            Assert.Equal(5, controller.beamModel.pointLoads.Single().position.value, 6);
        }

        [Fact]
        public void ADistributedLoadDraggedPastTheRightEndStopsWithItsEndThere()
        {
            value_with_units w(double v) => new value_with_units(v, ForceDensityUnits.NewtonPerMeter.key);
            // A uniform load 1.5 m long, from 1 m to 2.5 m. Dropped 5.5 m along the beam, it is
            // expected to stop at 4.5 to 6 m, keeping its length.
            var (screen, controller) = openDesign(new LoadModelEx { id = "w", type = LoadType.Distributed, position1 = m(1), position2 = m(2.5), magnitude1 = w(-2000), magnitude2 = w(-2000) });
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            paint(beam);
            TestProgram.drag(inWindow(beam, on(beam, "w")), along(beam, "w", 5.5));
            var load = controller.beamModel.distributedLoads.Single();
            // Both ends are rounded to six decimals before the tuple comparison.
            Assert.Equal((4.5, 6.0), (Math.Round(load.position1.value, 6), Math.Round(load.position2.value, 6)));
        }

        [Fact]
        public void ADistributedLoadsStartTypedSoItsEndIsPastTheBeamsEndIsRefused()
        {
            value_with_units w(double v) => new value_with_units(v, ForceDensityUnits.NewtonPerMeter.key);
            // A load 3.9 m long, from 1 m to 4.9 m.
            var (screen, controller) = openDesign(new LoadModelEx { id = "w", type = LoadType.Distributed, position1 = m(1), position2 = m(4.9), magnitude1 = w(-2000), magnitude2 = w(-2000) });
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            paint(beam);
            TestProgram.click(inWindow(beam, on(beam, "w")));
            // A start of 5.5 m would put the end at 9.4 m, past the 6 m end, so both ends stay as
            // they were.
            type(controller, "5", ".", "5");
            // A click near the top middle of the card, off the beam, ends the session.
            TestProgram.click(inWindow(beam, new Vector(beam.frame.width / 2, 4)));
            var load = controller.beamModel.distributedLoads.Single();
            Assert.Equal((1.0, 4.9), (load.position1.value, load.position2.value));
            // The start that puts its end at the beam's end is taken (6 less 4.9 - 1 rounds below 2.1).
            type(controller, "2", ".", "1");
            TestProgram.click(inWindow(beam, new Vector(beam.frame.width / 2, 4)));
            // Polls until the start reads exactly 2.1 or the deadline passes.
            for (var deadline = DateTime.UtcNow + TestProgram.wait; controller.beamModel.distributedLoads.Single().position1.value != 2.1 && DateTime.UtcNow < deadline; Thread.Sleep(20)) { }
            // The end is checked to nine decimals: 2.1 + 3.9 reaches 6 m within floating rounding.
            Assert.Equal(6, controller.beamModel.distributedLoads.Single().position2.value, 9);
        }

        [Fact]
        public void ASupportAtTheBeamsStartClickedFirstLeavesItsSessionAtAClickOff()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            paint(beam);
            TestProgram.click(inWindow(beam, on(beam, "A"))); // its place, 0 m, on a numpad that has shown nothing yet
            editing(controller);
            // The click off the beam ends the support's session, leaving no numpad controller.
            TestProgram.click(inWindow(beam, new Vector(beam.frame.width / 2, 4)));
            Assert.Null(controller.numpadController);
        }

        [Fact]
        public void APlaceTypedOnALoadClickedWhileALimitWasOnTheNumpadIsStored()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            paint(beam);
            TestProgram.scroll(new CoreGraphics.CGPoint(350, 400), -400); // down to the limits card
            // Clicks the only value input in the limits card's rows, then types 240 to replace the
            // denominator of 360.
            TestProgram.click(screen.contentScrollView.subviews.OfType<ixsavo.view.design.limitscard.LimitsCard>().First().subviews.SelectMany(r => r.subviews).OfType<ixsavo.view.design.numpad.ValueWithUnitsInputView>().Single());
            type(controller, "2", "4", "0");
            // Scrolled back up to the beam before the load is clicked.
            TestProgram.scroll(new CoreGraphics.CGPoint(350, 400), 400);
            TestProgram.click(inWindow(beam, on(beam, "P"))); // the limit's session ends: a revision, the beam's views made anew
            type(controller, "2");
            TestProgram.click(inWindow(beam, new Vector(beam.frame.width / 2, 4)));
            // Polls until the typed position, 2 m, is stored.
            for (var deadline = DateTime.UtcNow + TestProgram.wait; controller.beamModel.pointLoads.Single().position.value != 2 && DateTime.UtcNow < deadline; Thread.Sleep(20)) { }
            Assert.Equal(2, controller.beamModel.pointLoads.Single().position.value);
            // The limit typed before the load was clicked is also kept.
            Assert.Equal(240, controller.beamModel.limits.deflectionLimitDenominator);
        }

        [Fact]
        public void TheCopyAndDeleteKeysTypedAfterAClickOnALoadCopyAndDeleteIt()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            paint(beam);
            TestProgram.click(inWindow(beam, on(beam, "P")));
            // With the load selected by the click, c adds a copy, and the character typed next
            // removes the selected load.
            TestProgram.type("c");
            Assert.Equal(2, controller.beamModel.pointLoads.Count);
            TestProgram.type("\u007f");
            Assert.Single(controller.beamModel.pointLoads);
        }

        [Fact]
        public void AClickOnASupportsIconUnderAForceAtItsPlaceSelectsTheSupport()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            paint(beam);
            // The force is dragged to the beam's left end, onto support A's place at 0 m.
            TestProgram.drag(inWindow(beam, on(beam, "P")), inWindow(beam, new Vector(beam.controller.view.trimmedLoadLocationLeft.x, on(beam, "P").y)));
            Assert.Equal(0, controller.beamModel.pointLoads.Single().position.value, 6);
            paint(beam);
            // The click at A's icon must select the support, even with the force standing at the
            // same place.
            TestProgram.click(inWindow(beam, on(beam, "A")));
            Assert.Equal("A", beam.controller.selectionAsLoadController.Model.id);
        }

        [Fact]
        public void TheBeamShowsTheReactionsAndMarksTheLargestDeflection()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            addRightSupport(beam, controller);
            // Painted, the beam shows the load and the reaction over each support in the user's units, its largest deflection and where it is, and its length.
            var drawn = drawnWhen(beam, svg => svg.Split(">5.00e3 N<").Length == 3 && svg.Contains(">-2.25e-3 m @ 3.00 m<"));
            Assert.Equal(2, drawn.Split(">5.00e3 N<").Length - 1);
            Assert.Contains(">-2.25e-3 m @ 3.00 m<", drawn);
            Assert.Contains(">-1.00e4 N<", drawn); // the load's magnitude
            Assert.Contains(">6.00 m<", drawn);
        }

        [Fact]
        public void ASelectedSupportIsDeletedWithTheDeleteKey()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            var results = new List<ixsavo.model.calculation.SHBeamCalculationResult>();
            controller.calculationController.BeamCalculated += r => { lock (results) results.Add(r); };
            paint(beam);
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
            paint(beam);
            // A support is added at the right end before A is selected and deleted.
            tap(beam, (Vector)beam.controller.view.addLoadButtons.Buttons.OfType<ixsavo.view.beam.buttons.SimpleButton>().Single().frame.Midpoint());
            paint(beam);
            tap(beam, on(beam, "A"));
            Assert.Equal("A", beam.controller.selectionAsLoadController.Model.id);
            // The delete key must be reported as handled by the beam view.
            Assert.True(beam.onKeyDown("\u007f", jalrofen.view.SpecialKey.delete));
            Assert.DoesNotContain(controller.beamModel.supports, s => s.id == "A");
            Assert.Single(controller.beamModel.supports);
            // Waits for a result with one reaction that is not A's: the beam is left on the right
            // support alone.
            waitFor(results, r => r.results.reactions.byId().Count == 1 && !r.results.reactions.byId().ContainsKey("A"));
        }

        [Fact]
        public void TheNumpadMovesASelectedLoadAlongTheBeam()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            var results = new List<ixsavo.model.calculation.SHBeamCalculationResult>();
            controller.calculationController.BeamCalculated += r => { lock (results) results.Add(r); };
            paint(beam);
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
            paint(beam);
            tap(beam, (Vector)beam.controller.view.addLoadButtons.Buttons.OfType<ixsavo.view.beam.buttons.SimpleButton>().Single().frame.Midpoint());
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger(); // the palette is put away
            paint(beam);
            tap(beam, on(beam, "P")); // a touch on the load starts a numpad session on its position
            var numpad = controller.numpadView;
            // The numpad's session is on the selected load view's left position label.
            Assert.Same(beam.controller.view.selection.loadView.leftPositionLabelController, controller.numpadController);
            var deadline = DateTime.UtcNow + TestProgram.wait;
            while (!numpad.isEditing && DateTime.UtcNow < deadline)
                Thread.Sleep(20);
            Assert.True(numpad.isEditing);
            var keys = numpad.subviews.OfType<ixsavo.view.design.numpad.NumpadButton>().ToArray();
            for (var n = 0; n < 6; n++)
                keys.Single(k => k.Text == "\u232b").trigger();
            keys.Single(k => k.Text == "2").trigger();
            paint(beam);
            // Ending the session stores the typed position in the model.
            tap(beam, new Vector(beam.frame.width / 2, 4)); // a touch beside the beam ends the session
            var load = controller.beamModel.pointLoads.Single();
            Assert.Equal(2, load.position.value, 6);
            var supportId = controller.beamModel.supports.Single(s => s.id != "A").id;
            // Load at 2 m between supports at 0 and 6 m: A takes P(L-2)/L = 10000·4/6 ≈ 6666.67 N,
            // and the right support takes P·2/L ≈ 3333.33 N.
            var result = waitFor(results, r => r.results.reactions.byId().ContainsKey(supportId) && Math.Abs(r.results.reactions.byId()["A"].force - P * (L - 2) / L) < 1e-6);
            Assert.Equal(P * 2 / L, result.results.reactions.byId()[supportId].force, 6);
        }

        [Fact]
        public void TheNumpadStandsOnTheScreenAndItsKeysAreClicked()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            addRightSupport(beam, controller);
            // The same window mapping as inWindow, written out for the click on the load.
            var o = ((NSView)beam.nativeView).ConvertPointFromView(new CoreGraphics.CGPoint(0, 0), null);
            TestProgram.click(new CoreGraphics.CGPoint(on(beam, "P").x - o.X, on(beam, "P").y - o.Y)); // a click on the load: its position in the numpad
            var numpad = editing(controller);
            // Drains queued main-thread work until the numpad has a width, that is, until it has
            // been laid out.
            for (var deadline = DateTime.UtcNow + TestProgram.wait; numpad.frame.width == 0 && DateTime.UtcNow < deadline; Thread.Sleep(20))
                Foundation.MainThreadQueue.Drain(); // the layout the session's start asked for
            // Forces AppKit layout so that the native frames match the portable ones before the
            // keys are measured.
            NSApplication.SharedApplication.KeyWindow.ContentView.LayoutSubtreeIfNeeded();
            var keys = numpad.subviews.OfType<ixsavo.view.design.numpad.NumpadButton>().Where(k => !k.isHidden).ToArray();
            Assert.True(keys.Length > 13); // digits, separator, back, sign and the length units shown
            // Every visible key is over 20 points each way and lies fully inside the numpad's
            // frame.
            Assert.All(keys, k => Assert.True(k.frame.width > 20 && k.frame.height > 20 && k.frame.x >= 0 && k.frame.y >= 0 && k.frame.right <= numpad.frame.width && k.frame.bottom <= numpad.frame.height, k.Text));
            // Each key overlaps only itself, so no two visible keys overlap.
            Assert.All(keys, k => Assert.Single(keys, o => o.frame.intersectsWith(k.frame)));
            var g = new jalrofen.drawing.svg.SvgGraphics(numpad.frame.width, numpad.frame.height);
            numpad.onPaint(g);
            Assert.DoesNotContain("#dc143c", g.ToString()); // crimson: a part of it failed to paint
            // Four erasures and a 2, sent as real window clicks rather than the trigger calls that
            // type uses.
            foreach (var key in new[] { "\u232b", "\u232b", "\u232b", "\u232b", "2" })
                TestProgram.click(numpad.subviews.OfType<ixsavo.view.design.numpad.NumpadButton>().Single(k => k.Text == key));
            tap(beam, new Vector(beam.frame.width / 2, 4)); // a touch beside the beam ends the session: the numpad goes
            Assert.Equal(2, controller.beamModel.pointLoads.Single().position.value, 6);
            NSApplication.SharedApplication.KeyWindow.ContentView.LayoutSubtreeIfNeeded();
            // Once the session has ended and layout has run, the numpad's native view has zero
            // width.
            Assert.Equal(0, ((NSView)numpad.nativeView).Frame.Width);
        }

        [Fact]
        public void ALoadIsDraggedAndCopiedAndASupportChangesItsType()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            var results = new List<ixsavo.model.calculation.SHBeamCalculationResult>();
            controller.calculationController.BeamCalculated += r => { lock (results) results.Add(r); };
            var supportId = addRightSupport(beam, controller);

            // The load is dragged from the middle to 2 m.
            var from = on(beam, "P");
            // The touch sequence passes a midpoint move and the target before release, so the
            // gesture counts as a drag to 2 m.
            var to = new Vector(beam.controller.view.trimmedLoadLocationLeft.x + 2 * beam.controller.view.screenPerModelLength, from.y);
            beam.TouchesBegan(at(from));
            beam.TouchesMoved(at((from + to) / 2));
            beam.TouchesMoved(at(to));
            beam.TouchesEnded(at(to));
            Assert.Equal(2, controller.beamModel.pointLoads.Single().position.value, 6);
            // With the load at 2 m, the right support takes P·2/L ≈ 3333.33 N.
            waitFor(results, r => r.results.reactions.byId().TryGetValue(supportId, out var c) && Math.Abs(c.force - P * 2 / L) < 1e-6);

            // The selected load is copied with the copy key: two loads at 2 m.
            Assert.True(beam.onKeyDown("c", null));
            Assert.Equal(2, controller.beamModel.pointLoads.Count);
            Assert.All(controller.beamModel.pointLoads, l => Assert.Equal(2, l.position.value, 6));
            // Two loads of P at 2 m double the right reaction to ≈ 6666.67 N.
            waitFor(results, r => r.results.reactions.byId().TryGetValue(supportId, out var c) && Math.Abs(c.force - 2 * P * 2 / L) < 1e-6);

            // A second touch on the selected left support shows the change-type buttons; the fixed one makes it fixed.
            paint(beam);
            // The first tap selects A; the second, on the selected support, turns on change-type
            // mode.
            tap(beam, on(beam, "A"));
            tap(beam, on(beam, "A"));
            Assert.True(beam.controller.changeLoadTypeMode);
            paint(beam);
            tap(beam, (Vector)beam.controller.view.changeConstraintTypeButtons.Buttons.OfType<ixsavo.view.beam.buttons.FixedButton>().Single().frame.Midpoint());
            Assert.Equal("fixed_support", controller.beamModel.supports.Single(s => s.id == "A").type);
            // A fixed end at A carries a moment; the wait is for one larger than 1 N·m.
            var result = waitFor(results, r => r.results.reactions.byId().TryGetValue("A", out var c) && Math.Abs(c.moment) > 1);
            Assert.NotEqual(0, result.results.reactions.byId()["A"].moment);
        }

        [Fact]
        public void ASupportsChangeTypeButtonsAreSupportsAndGoWithTheDeletedSupport()
        {
            var (screen, _) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            paint(beam);
            tap(beam, on(beam, "A"));
            tap(beam, on(beam, "A"));
            paint(beam);
            // A support's change-type buttons hold support types only: no force, distributed or
            // moment button.
            Assert.DoesNotContain(beam.controller.view.changeConstraintTypeButtons.Buttons, b => b is ixsavo.view.beam.buttons.ForceButton || b is ixsavo.view.beam.buttons.DistributedForceButton || b is ixsavo.view.beam.buttons.MomentButton);
            Assert.All(beam.controller.view.changeConstraintTypeButtons.Buttons, b => Assert.InRange(b.frame.y + b.frame.height / 2, 0, beam.frame.height)); // on the card, where a click reaches them
            // Deleting the support while its change-type buttons are shown must leave change-type
            // mode.
            Assert.True(beam.onKeyDown("\u007f", jalrofen.view.SpecialKey.delete));
            Assert.False(beam.controller.changeLoadTypeMode);
            paint(beam); // threw on the buttons of the deleted support
        }

        [Fact]
        public void ADistributedLoadTypedOnTheNumpadKeepsItsSign()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            paint(beam);
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
            paint(beam);
            tap(beam, (Vector)beam.controller.view.addLoadButtons.Buttons.OfType<ixsavo.view.beam.buttons.DistributedForceButton>().Single().frame.Midpoint());
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
            paint(beam);
            var id = controller.beamModel.distributedLoads.Single().id;
            // The first tap selects the load and starts a session on its position. Once that
            // session runs, the second tap moves it to the magnitude.
            tap(beam, on(beam, id));
            editing(controller);
            tap(beam, on(beam, id));
            type(controller, "kN/m", "4"); // the numpad's session starts in the background: its start leaves the label's sign as the model holds it
            tap(beam, new Vector(beam.frame.width / 2, 4));
            // 4 kN/m is stored in N/m with the model's downward sign: -4000.
            Assert.Equal(-4000, controller.beamModel.distributedLoads.Single().magnitude1.value, 6);
        }

        [Fact]
        public void AVaryingLoadsMagnitudeOpenedAndLeftUntypedStaysVarying()
        {
            value_with_units w(double v) => new value_with_units(v, ForceDensityUnits.NewtonPerMeter.key);
            // A varying load, from -2000 N/m at its start to -3000 N/m at its end.
            var (screen, controller) = openDesign(new LoadModelEx { id = "w", type = LoadType.Distributed, position1 = m(1), position2 = m(2), magnitude1 = w(-2000), magnitude2 = w(-3000) });
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            paint(beam);
            TestProgram.click(inWindow(beam, on(beam, "w")));
            editing(controller);
            TestProgram.click(inWindow(beam, on(beam, "w"))); // its magnitude in the numpad
            Assert.Same(beam.controller.view.selection.loadView.magnitudeMarker, controller.numpadController);
            // Clicking off without typing must leave each end's magnitude as it was.
            TestProgram.click(inWindow(beam, new Vector(beam.frame.width / 2, 4)));
            var load = controller.beamModel.distributedLoads.Single();
            Assert.Equal((-2000, -3000), (load.magnitude1.value, load.magnitude2.value));
        }

        [Fact]
        public void TheNumpadsSignKeyTurnsALoadUpward()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            var results = new List<ixsavo.model.calculation.SHBeamCalculationResult>();
            controller.calculationController.BeamCalculated += r => { lock (results) results.Add(r); };
            var supportId = addRightSupport(beam, controller);
            tap(beam, on(beam, "P"));
            editing(controller);
            tap(beam, on(beam, "P"));
            Assert.False(controller.numpadView.showStandardFractions); // the position's fractions of an inch went with it: a force is no length
            // 2 kN typed in kN, then the sign key.
            type(controller, "kN", "2", "\u00b1");
            tap(beam, new Vector(beam.frame.width / 2, 4));
            // Stored as +2000 N, the opposite of the downward sign the typed value had.
            Assert.Equal(2000, controller.beamModel.pointLoads.Single().magnitude.value, 6);
            // An upward 2000 N at 3 m between supports at 0 and 6 m gives each support -1000 N.
            waitFor(results, r => r.results.reactions.byId().TryGetValue(supportId, out var c) && Math.Abs(c.force + 1000) < 1e-6 && Math.Abs(r.results.reactions.byId()["A"].force + 1000) < 1e-6);
        }

        [Fact]
        public void TheNumpadsRulerDraggedUnderATypedMagnitudeTakesOffADigit()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            tap(beam, on(beam, "P"));
            editing(controller);
            tap(beam, on(beam, "P"));
            // 1234 typed in kN over the force's magnitude.
            type(controller, "kN", "1", "2", "3", "4");
            var numpad = controller.numpadView;
            for (var deadline = DateTime.UtcNow + TestProgram.wait; numpad.frame.width == 0 && DateTime.UtcNow < deadline; Thread.Sleep(20))
                Foundation.MainThreadQueue.Drain(); // the layout the session's start asked for
            // The ruler dragged down 4 ticks (60 pt) at its left edge, beside the unit keys that lie over the rest of it:
            // its edge, 1230, is under 1234; one digit goes, not the number.
            var ruler = (NSView)numpad.subviews.OfType<ixsavo.view.design.numpad.RulerScroller>().Single().nativeView;
            var o = ruler.ConvertPointFromView(new CoreGraphics.CGPoint(0, 0), null);
            // Dragged 60 points down at 3 points from the ruler's left edge, mapped into window
            // coordinates with the ruler's converted origin.
            TestProgram.drag(new CoreGraphics.CGPoint(3 - o.X, 30 - o.Y), new CoreGraphics.CGPoint(3 - o.X, 90 - o.Y));
            tap(beam, new Vector(beam.frame.width / 2, 4));
            // The dropped digit leaves 123 kN, stored as -123000 N with the downward sign kept.
            Assert.Equal(-123000, controller.beamModel.pointLoads.Single().magnitude.value, 6);
        }

        [Fact]
        public void TheNumpadEditsTheBeamLengthAndALoadsMagnitude()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            var results = new List<ixsavo.model.calculation.SHBeamCalculationResult>();
            controller.calculationController.BeamCalculated += r => { lock (results) results.Add(r); };
            var supportId = addRightSupport(beam, controller);

            // A second touch on the selected load puts its magnitude in the numpad.
            tap(beam, on(beam, "P"));
            editing(controller);
            tap(beam, on(beam, "P"));
            Assert.Same(beam.controller.view.selection.loadView.magnitudeMarker, controller.numpadController);
            // 4 kN typed in kN, stored as -4000 N.
            type(controller, "kN", "4");
            tap(beam, new Vector(beam.frame.width / 2, 4));
            Assert.Equal(-4000, controller.beamModel.pointLoads.Single().magnitude.value, 6);
            // 4000 N at 3 m between supports at 0 and 6 m gives each support 2000 N.
            waitFor(results, r => r.results.reactions.byId().TryGetValue(supportId, out var c) && Math.Abs(c.force - 2000) < 1e-6);

            // A touch on the beam's length label (under the beam, at its middle) puts the length in the numpad.
            var view = beam.controller.view;
            // Searches up to 200 points below the beam's midpoint for the first point where a
            // length label is hit.
            var label = Enumerable.Range(0, 200).Select(dy => new Vector((view.beamA.x + view.beamB.x) / 2, view.beamA.y + dy)).First(v => view.beamLengthLabelAt(v) != null);
            tap(beam, label);
            Assert.Same(view.beamLengthLabelAt(label), controller.numpadController);
            type(controller, "8");
            tap(beam, new Vector(beam.frame.width / 2, 4));
            var deadline = DateTime.UtcNow + TestProgram.wait;
            // The length is stored after the session ends, so it is polled.
            while (controller.beamModel.beamLength.value != 8 && DateTime.UtcNow < deadline)
                Thread.Sleep(20);
            Assert.Equal(8, controller.beamModel.beamLength.value, 6);
            waitFor(results, r => Math.Abs(r.results.input.beamLength - 8) < 1e-9 && Math.Abs(r.results.reactions.byId()["A"].force - 2000) < 1e-6); // the right support stays at 6 m: an overhang
        }

        [Fact]
        public void ABeamShortenedOnItsLengthLabelHoldsTheItemsPastItsEndAtItsEnd()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            var right = addRightSupport(beam, controller);
            var view = beam.controller.view;
            // The same search for the length label as in the test above.
            var label = Enumerable.Range(0, 200).Select(dy => new Vector((view.beamA.x + view.beamB.x) / 2, view.beamA.y + dy)).First(v => view.beamLengthLabelAt(v) != null);
            TestProgram.click(inWindow(beam, label));
            // The beam is shortened to 2 m.
            type(controller, "2");
            TestProgram.click(inWindow(beam, new Vector(beam.frame.width / 2, 4)));
            for (var deadline = DateTime.UtcNow + TestProgram.wait; controller.beamModel.beamLength.value != 2 && DateTime.UtcNow < deadline; Thread.Sleep(20)) { }
            Assert.Equal(2, controller.beamModel.beamLength.value, 6);
            // The load at 3 m and the right support at 6 m are both held at the new 2 m end.
            Assert.Equal((2.0, 2.0), (controller.beamModel.pointLoads.Single().position.value, controller.beamModel.supports.Single(s => s.id == right).position.value));
        }

        [Fact]
        public void AHingeAndAFixedEndShowTheirReactionsOnTheBeam()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            paint(beam);
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
            paint(beam);
            // The hinge tapped from the palette is added as a second support.
            tap(beam, (Vector)beam.controller.view.addLoadButtons.Buttons.OfType<ixsavo.view.beam.buttons.HingeButton>().Single().frame.Midpoint());
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
            Assert.Equal(2, drawnWhen(beam, svg => svg.Split(">5.00e3 N<").Length == 3).Split(">5.00e3 N<").Length - 1); // on the simple support and the hinge
            // The left support made fixed (its change-type buttons laid out beside the hinge): a propped cantilever, 11P/16 and 5P/16, and 3PL/16 at the fixed end.
            tap(beam, on(beam, "A"));
            tap(beam, on(beam, "A"));
            paint(beam);
            tap(beam, (Vector)beam.controller.view.changeConstraintTypeButtons.Buttons.OfType<ixsavo.view.beam.buttons.FixedButton>().Single().frame.Midpoint());
            // Matches every number printed before the unit and accepts one within 1% of v.
            bool shows(string svg, double v, string unit) => System.Text.RegularExpressions.Regex.Matches(svg, ">(-?[0-9.e+-]+) " + unit + "<").Any(m => Math.Abs(double.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture) - v) < 0.01 * Math.Abs(v));
            // Propped cantilever with P at mid-span: 11P/16 = 6875 N and 3PL/16 = 3·10000·6/16 =
            // 11250 N·m at the fixed end, and 5P/16 = 3125 N at the hinge.
            var drawn = drawnWhen(beam, svg => shows(svg, 6875, "N") && shows(svg, 3125, "N") && shows(svg, 11250, "N.m"));
            Assert.True(shows(drawn, 6875, "N") && shows(drawn, 3125, "N") && shows(drawn, 11250, "N.m"));
        }

        [Fact]
        public void ASpringTakesItsStiffnessFromTheNumpadAndHoldsTheBeam()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            var results = new List<ixsavo.model.calculation.SHBeamCalculationResult>();
            controller.calculationController.BeamCalculated += r => { lock (results) results.Add(r); };
            paint(beam);
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
            paint(beam);
            // The palette's buttons must have their centres within the card's height.
            Assert.All(beam.controller.view.addLoadButtons.Buttons, b => Assert.InRange(b.frame.y + b.frame.height / 2, 0, beam.frame.height)); // each on the card, where a click reaches it
            tap(beam, (Vector)beam.controller.view.addLoadButtons.Buttons.OfType<ixsavo.view.beam.buttons.SpringButton>().Single().frame.Midpoint());
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
            var spring = controller.beamModel.supports.Single(s => s.type == "spring_support").id;
            Assert.Equal(200, controller.beamModel.supports.Single(s => s.id == spring).springConstantY.Value.value); // the palette's stiffness
            Assert.Contains(">2.00e2 N/m<", drawnWhen(beam, svg => true)); // laid out and drawn once, the stiffness under the spring
            // A touch on the spring's stiffness, under the beam, puts it in the numpad: 100000 N/m typed.
            var label = beam.controller.view.loadViewList.Single(v => v.controller.Model.id == spring).springMarker;
            // Tapped at the middle of the stiffness label's hit region, which must be set.
            tap(beam, (Vector)label.Label.maybeHitRegion.Value.Midpoint());
            Assert.Same(label, controller.numpadController);
            // 100000 typed as the spring's new stiffness, in N/m.
            type(controller, "1", "0", "0", "0", "0", "0");
            tap(beam, new Vector(beam.frame.width / 2, 4));
            var x = controller.beamModel.supports.Single(s => s.id == spring).position.value;
            // Taking moments about A at 0 gives the spring P·(L/2)/x. For example, x = 6 gives
            // 5000 N.
            var result = waitFor(results, r => r.results.reactions.byId().TryGetValue(spring, out var c) && Math.Abs(c.force - P * L / 2 / x) < 1e-6); // it holds the beam: P·(L/2)/x
            Assert.Equal(100000, result.model.supports.Single(s => s.id == spring).springConstantY.Value.value, 6);
            // Redrawn until the new stiffness label, 1.00e5, appears.
            Assert.Contains(">1.00e5 ", drawnWhen(beam, svg => svg.Contains(">1.00e5 ")));
        }

        [Fact]
        public void ASupportChangedToASpringTakesThePalettesStiffness()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            var right = addRightSupport(beam, controller);
            // The first click selects the right support; the second shows its change-type buttons.
            TestProgram.click(inWindow(beam, on(beam, right)));
            TestProgram.click(inWindow(beam, on(beam, right))); // the change-type buttons
            paint(beam);
            TestProgram.click(inWindow(beam, (Vector)beam.controller.view.changeConstraintTypeButtons.Buttons.OfType<ixsavo.view.beam.buttons.SpringButton>().Single().frame.Midpoint()));
            var spring = controller.beamModel.supports.Single(s => s.id == right);
            // The spring's stiffness must be the palette's 200 N/m.
            Assert.Equal(("spring_support", 200.0), (spring.type, spring.springConstantY?.value));
        }

        [Fact]
        public void ResultsOfTheBeamBeforeAForceWasAddedReachTheBeamWithoutFailing()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            var results = new List<ixsavo.model.calculation.SHBeamCalculationResult>();
            controller.calculationController.BeamCalculated += r => { lock (results) results.Add(r); };
            addRightSupport(beam, controller);
            // Keeps the first result with two reactions, computed before the force is added.
            var older = waitFor(results, r => r.results.reactions.byId().Count == 2).results;
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
            paint(beam);
            tap(beam, (Vector)beam.controller.view.addLoadButtons.Buttons.OfType<ixsavo.view.beam.buttons.ForceButton>().Single().frame.Midpoint());
            // The calculation of the beam before the force comes in late: the new force bears nothing yet.
            controller.beamInteractionController.transferCalculationResultsToDataModelAndView(older.input, older.reactions, older.analysis, null, null);
            // The new force's id, absent from the older result.
            var force = controller.beamModel.pointLoads.Single(l => l.id != "P").id;
            // A result that does not list the force leaves its load bearing at 0 rather than
            // failing.
            Assert.Equal(0, beam.controller.getLoadControllerByUniqueId(force).PhysicsController.physicsSnapshot.loadBearing);
        }

        [Fact]
        public void TheMessageViewFollowsTheSupports()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            var message = screen.contentScrollView.subviews.OfType<ixsavo.view.design.messageview.MessageView>().Single();
            // Drains main-thread work, paints the message, and returns the SVG, or an empty string
            // while the view is hidden. With text null, it waits for an empty message.
            string shows(string text)
            {
                for (var deadline = DateTime.UtcNow + TestProgram.wait; ; Thread.Sleep(20))
                {
                    Foundation.MainThreadQueue.Drain(); // the layout the calculation asked for
                    var g = new jalrofen.drawing.svg.SvgGraphics(message.frame.width, message.frame.height);
                    message.paint(g);
                    var shown = message.isHidden ? "" : g.ToString();
                    if ((text == null ? shown == "" : shown.Contains(text)) || DateTime.UtcNow > deadline)
                        return shown;
                }
            }
            Assert.Contains("The beam is unstable", shows("The beam is unstable")); // one simple support
            var right = addRightSupport(beam, controller);
            // Two supports make the beam stable, so no message is shown.
            Assert.Equal("", shows(null));
            // Both supports are selected and deleted in turn, leaving the beam with none.
            foreach (var id in new[] { "A", right })
            {
                tap(beam, on(beam, id));
                beam.onKeyDown("\u007f", jalrofen.view.SpecialKey.delete);
                paint(beam);
            }
            Assert.Contains("Add a support to the beam.", shows("Add a support to the beam."));
        }

        /// <summary>Paints the view and each shown view in it into an SVG of its size.</summary>
        static void paintTree(IPortableView view)
        {
            (view as APortableView)?.paint(new jalrofen.drawing.svg.SvgGraphics(view.frame.width, view.frame.height));
            // Recurses into visible subviews only. A view that is not an APortableView is not
            // painted itself, but its children still are.
            foreach (var v in view.subviews.Where(v => !v.isHidden))
                paintTree(v);
        }

        [Fact]
        public void TheDesignScreenPaints()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            var results = new List<ixsavo.model.calculation.SHBeamCalculationResult>();
            controller.calculationController.BeamCalculated += r => { lock (results) results.Add(r); };
            addRightSupport(beam, controller);
            waitFor(results, r => r.results.reactions.byId().Count == 2);
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger(); // the palette, its buttons with their glyphs
            paintTree(screen); // the diagrams with their results
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
            tap(beam, on(beam, "A"));
            tap(beam, on(beam, "A"));
            Assert.True(beam.controller.changeLoadTypeMode);
            paintTree(screen);
            controller.diagramsView.draw(new jalrofen.drawing.svg.SvgGraphics(800, 600)); // the position ruler and its labels
        }

        [Fact]
        public void TheTitleEditedOnTheAnnotationsIsTheDesignsOnTheHomeScreen()
        {
            var (screen, controller) = openDesign();
            var annotations = screen.contentScrollView.subviews.OfType<AnnotationsView>().Single();
            var title = annotations.subviews.OfType<PortableTextBox>().Single();
            // The title box's value-changed event is raised directly, without typing.
            title.emitValueChanged("Footbridge");
            // Read back from storage under the key "beam".
            Assert.Equal("Footbridge", ((BeamAnalysisFile)PersistenceService.Default.ModelFileIO.get("beam").option).title);
        }

        [Fact]
        public void TheDescriptionAndNotesTypedOnTheDesignScreenAreStored()
        {
            var (screen, _) = openDesign();
            var description = screen.contentScrollView.subviews.OfType<AnnotationsView>().Single().subviews.OfType<PortableTextView>().Single();
            description.emitFocused();
            ((INativeTextView)description.nativeView).text = "A footbridge over the river";
            // Focus, then the native text, then blur: the blur is what stores the text.
            description.emitBlurred();
            // A click on the notes card opens its text box for typing; leaving the box stores what was typed.
            var notesCard = screen.contentScrollView.subviews.OfType<NotesView>().Single();
            var notes = notesCard.subviews.OfType<PortableTextView>().Single();
            // The notes box starts collapsed, at zero height.
            Assert.Equal(0, notes.frame.height);
            // The touch end at (20, 20) on the card must focus the box and give it height.
            notesCard.TouchesEnded(at(new Vector(20, 20)));
            Assert.True(notes.hasFocus && notes.frame.height > 0);
            ((INativeTextView)notes.nativeView).text = "Check the bearings.";
            notes.emitBlurred();
            var stored = (BeamAnalysisFile)PersistenceService.Default.ModelFileIO.get("beam").option;
            Assert.Equal("A footbridge over the river", stored.description);
            Assert.Equal("Check the bearings.", stored.notes);
        }
    }
}
