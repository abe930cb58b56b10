/*
 * Drives the beam design screen through its undo and redo history and checks the editor's model,
 * the stored design and the background calculation all follow. `openAndEdit` saves a 6 m beam with
 * one support and a midspan load, restarts the home screen, and opens the design through the
 * card's ellipsis menu. It then adds a second support from the palette and waits for a calculation
 * that reports that support. Calculation results arrive through the `BeamCalculated` event into a
 * list shared with `waitFor`, and both sides lock that list. Each test clears the list before an
 * undo or redo, so it waits only for calculations that follow that step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using AppKit;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.osx.view;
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
    /// <summary>The design's revisions on the design screen: undo and redo from its toolbar, a revision opened read-only.</summary>
    public class HistoryTests
    {
        /// <summary>
        /// `L` is the beam's length in metres and `P` the point load's size in newtons, applied
        /// downward at `L / 2` = 3 m.
        /// </summary>
        const double L = 6, P = 10000;

        /// <summary>
        /// Wraps a plain number as a length in metres, so the test data reads as `m(0)`, `m(L / 2)`
        /// and so on.
        /// </summary>
        static value_with_units m(double v) => new value_with_units(v, LengthUnits.Meter.key);

        /// <summary>From the home screen's "edit", a 6 m beam on a support at its left end with 10 kN at its middle, then a
        /// second support put at its right end from the beam's palette (the design's revision 2).</summary>
        static (DesignView screen, BeamDesignViewController controller, DesignBeamView beam, string added, List<SHBeamCalculationResult> results) openAndEdit()
        {
            // The home screen is started, the design is saved, and the home screen is started
            // again, so the second start lists the saved design as the only card.
            var home = TestProgram.newHome();
            TestProgram.start(home);
            var d = new BeamAnalysisFile {
                modelId = "beam", title = "Beam", beamLength = m(L),
                material = new material_model { elasticModulus = new value_with_units(200e9, PressureUnits.Pa.key) },
                crossSection = new geometry_model { momentOfInertia = new value_with_units(1e-4, InertiaUnits.Meter.key) },
                limits = new limits_model { deflectionLimitDenominator = 360 },
                pointLoads = new HashSet<LoadModel>(), distributedLoads = new HashSet<LoadModelEx>(), supports = new HashSet<ConstraintModel>(),
            };
            d.supports.Add(new ConstraintModel { id = "A", type = "simple_support", position = m(0) });
            d.pointLoads.Add(new LoadModel { id = "P", type = LoadType.Force, position = m(L / 2), magnitude = new value_with_units(-P, ForceUnits.Newton.key) });
            PersistenceService.Default.ModelFileIO.save(d);
            TestProgram.start(home);
            // The key window's content controller is the navigation controller, and its current
            // child holds the home list view.
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            var list = (DesignListView)((INativeView)navigation.currentChild.View).portableView;
            var card = list.cardListView.subviews.OfType<DesignCardCellView>().Single();
            var ellipsis = card.subviews.OfType<RoundButtonUIViewEx>().First();
            // Triggering the ellipsis builds its native menu, and item 0 of that menu is "edit",
            // as the home tests assert, which opens the design screen.
            ellipsis.trigger();
            ((NSView)ellipsis.nativeView).Menu.PerformActionForItem(0);
            var screen = Assert.IsType<DesignView>(((INativeView)navigation.currentChild.View).portableView);
            // The controller is read from the private `_appController` field by reflection,
            // because the tests need its `beamModel` and `calculationController`.
            var controller = (BeamDesignViewController)typeof(DesignView).GetField("_appController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
            var results = new List<SHBeamCalculationResult>();
            // The handler is subscribed before any edit, so the calculation for the added support
            // is captured. The list is locked because `waitFor` reads it under the same lock.
            controller.calculationController.BeamCalculated += r => { lock (results) results.Add(r); };
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            // The beam is painted before and after its round button is triggered, and the tap
            // below uses the palette button's frame as it stands after the second paint.
            paint(beam);
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
            paint(beam);
            // A tap at the midpoint of the single `SimpleButton` adds a support. Its id is
            // whatever differs from "A".
            tap(beam, (Vector)beam.controller.view.addLoadButtons.Buttons.OfType<ixsavo.view.beam.buttons.SimpleButton>().Single().frame.Midpoint());
            var added = controller.beamModel.supports.Single(s => s.id != "A").id;
            // The saved file is revision 1, so this single palette edit makes the model revision
            // "2".
            Assert.Equal("2", controller.beamModel.revision);
            // Blocks until a calculation includes a reaction at the new support, so no test starts
            // its own steps before the edit's result has come in.
            waitFor(results, r => r.results.reactions.byId().ContainsKey(added));
            return (screen, controller, beam, added, results);
        }

        static void paint(IPortableView view) => NativeEventCoordinator.shouldDrawRectangle(view, new jalrofen.drawing.rectangle(0, 0, view.frame.width, view.frame.height));

        /// <summary>
        /// Sends a begin and end touch at the same location with zero velocity, which the view
        /// handles as a tap.
        /// </summary>
        static void tap(APortableView view, Vector location)
        {
            var args = new touch_args { location = location, velocity = Vector.Zero };
            view.TouchesBegan(args);
            view.TouchesEnded(args);
        }

        /// <summary>
        /// Polls every 20 ms, until `TestProgram.wait` has passed, for the first result that
        /// matches `test`. The lock is held only while the list is scanned, not during the sleep.
        /// On timeout it throws `TimeoutException`, which fails the test.
        /// </summary>
        static SHBeamCalculationResult waitFor(List<SHBeamCalculationResult> results, Func<SHBeamCalculationResult, bool> test)
        {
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

        /// <summary>
        /// Finds the toolbar's round button by its text. `Single` fails the test unless exactly one
        /// button has that text.
        /// </summary>
        static RoundButtonUIViewEx button(DesignView screen, string text) =>
            screen.contentScrollView.subviews.OfType<DesignViewTopToolbar>().Single().subviews.OfType<RoundButtonUIViewEx>().Single(b => b.Text == text);

        /// <summary>
        /// Loads the stored design "beam" at the given revision. With `null`, the tests compare it
        /// against the current revision: "1" after undo and "2" after redo.
        /// </summary>
        static BeamAnalysisFile stored(string revision) => PersistenceService.Default.loadObject<BeamAnalysisFile>(default, "design", "beam", revision);

        [Fact]
        public void TheToolbarUndoesAndRedoesAnEdit()
        {
            var (screen, controller, _, added, results) = openAndEdit();
            // The two toolbar buttons are found by their glyph text. The assertions that follow
            // show that the first undoes and the second redoes.
            var undo = button(screen, "\uf0e2");
            var redo = button(screen, "\uf01e");
            Assert.True(undo.isEnabled);
            Assert.False(redo.isEnabled);

            // Clearing the list means the wait below can only match a calculation run after the
            // undo.
            lock (results) results.Clear();
            PersistenceService.Default.ModelFileIO.get("beam"); // the edited design, as the home list reads it
            undo.trigger();
            Assert.Equal("A", Assert.Single(controller.beamModel.supports).id);
            Assert.Equal("1", stored(null).revision);
            // The design is read before the undo and again here, and this second read must show
            // only support "A".
            Assert.Single(((BeamAnalysisFile)PersistenceService.Default.ModelFileIO.get("beam").option).supports); // as the home card reads it
            // The keys must equal exactly {"A"}, so a late result that still carries the added
            // support does not match.
            waitFor(results, r => r.results.reactions.byId().Keys.SequenceEqual(new[] { "A" }));
            Assert.False(undo.isEnabled);
            Assert.True(redo.isEnabled);

            lock (results) results.Clear();
            redo.trigger();
            Assert.Equal(2, controller.beamModel.supports.Count);
            Assert.Equal("2", stored(null).revision);
            var result = waitFor(results, r => r.results.reactions.byId().ContainsKey(added));
            // With supports at 0 and 6 m and 10000 N at 3 m, each support carries 10000 / 2 = 5000
            // N, compared to 6 decimal places.
            Assert.Equal(P / 2, result.results.reactions.byId()["A"].force, 6);
            Assert.Equal(P / 2, result.results.reactions.byId()[added].force, 6);
            Assert.True(undo.isEnabled);
            Assert.False(redo.isEnabled);
        }

        [Fact]
        public void ACopyIsOneUndoStep()
        {
            var (screen, controller, beam, _, _) = openAndEdit();
            paint(beam);
            // The click lands on load "P" in window coordinates. Typing "c" then copies it, giving
            // two point loads.
            TestProgram.click(BeamEditorTests.inWindow(beam, BeamEditorTests.on(beam, "P")));
            TestProgram.type("c");
            Assert.Equal(2, controller.beamModel.pointLoads.Count);
            // A single undo removes only the copy, which shows the copy was recorded as one
            // history step.
            TestProgram.click(button(screen, "\uf0e2"));
            Assert.Single(controller.beamModel.pointLoads);
            Assert.Equal(2, controller.beamModel.supports.Count); // the revision before the copy, with the support added
        }
    }
}
