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
        const double L = 6, P = 10000;

        static value_with_units m(double v) => new value_with_units(v, LengthUnits.Meter.key);

        /// <summary>A 6 m beam on a simple support at its left end, with a 10 kN load at its middle (unstable until a second support is added).</summary>
        static (DesignView screen, BeamDesignViewController controller) openDesign()
        {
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
            PersistenceService.Default.listAllKeysSortedByTime(default, "design");
            TestProgram.start(home);
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            var list = (DesignListView)((INativeView)navigation.currentChild.View).portableView;
            var card = list.cardListView.subviews.OfType<DesignCardCellView>().Single();
            var ellipsis = card.subviews.OfType<RoundButtonUIViewEx>().First();
            ellipsis.trigger();
            ((NSView)ellipsis.nativeView).Menu.PerformActionForItem(0);
            var screen = Assert.IsType<DesignView>(((INativeView)navigation.currentChild.View).portableView);
            var controller = (BeamDesignViewController)typeof(DesignView).GetField("_appController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
            return (screen, controller);
        }

        static touch_args at(Vector location) => new touch_args { location = location, velocity = Vector.Zero };

        static void paint(IPortableView view) => NativeEventCoordinator.shouldDrawRectangle(view, new jalrofen.drawing.rectangle(0, 0, view.frame.width, view.frame.height));

        static void tap(APortableView view, Vector location)
        {
            view.TouchesBegan(at(location));
            view.TouchesEnded(at(location));
        }

        /// <summary>The first calculation (after the throttle) that the test holds for.</summary>
        static ixsavo.model.calculation.SHBeamCalculationResult waitFor(List<ixsavo.model.calculation.SHBeamCalculationResult> results, Func<ixsavo.model.calculation.SHBeamCalculationResult, bool> test)
        {
            var deadline = DateTime.UtcNow.AddSeconds(5);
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
            controller.BeamCalculated += r => { lock (results) results.Add(r); };
            paint(beam);
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger(); // the beam panel's add button shows the palette
            Assert.True(beam.controller.displayAddLoadButton);
            paint(beam);
            var simple = beam.controller.view.addLoadButtons.Buttons.OfType<ixsavo.view.beam.buttons.SimpleButton>().Single();
            tap(beam, (Vector)simple.frame.Midpoint());
            Assert.Equal(2, controller.beamModel.supports.Count);
            var added = controller.beamModel.supports.Single(s => s.id != "A");
            Assert.Equal(L, added.position.value, 6);
            var result = waitFor(results, r => r.results.reactions.constraintResultsById.ContainsKey(added.id));
            Assert.Equal(P / 2, result.results.reactions.constraintResultsById["A"].force, 6);
            Assert.Equal(P / 2, result.results.reactions.constraintResultsById[added.id].force, 6);

            // A point force from the palette lands at the beam's right end, over the new support.
            paint(beam);
            tap(beam, (Vector)beam.controller.view.addLoadButtons.Buttons.OfType<ixsavo.view.beam.buttons.ForceButton>().Single().frame.Midpoint());
            var force = controller.beamModel.pointLoads.Single(l => l.id != "P");
            Assert.Equal(L, force.position.value, 6);
            result = waitFor(results, r => r.results.reactions.constraintResultsById.TryGetValue(added.id, out var c) && c.force > P / 2 + 1);
            Assert.Equal(P / 2 - force.magnitude.value, result.results.reactions.constraintResultsById[added.id].force, 6);
            Assert.Equal(P / 2, result.results.reactions.constraintResultsById["A"].force, 6);
        }

        static Vector on(DesignBeamView beam, string id) =>
            (Vector)beam.controller.view.loadViewList.Single(v => v.controller.Model.id == id).touchRectangle.Midpoint();

        [Fact]
        public void ASelectedSupportIsDeletedWithTheDeleteKey()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            var results = new List<ixsavo.model.calculation.SHBeamCalculationResult>();
            controller.BeamCalculated += r => { lock (results) results.Add(r); };
            paint(beam);
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
            paint(beam);
            tap(beam, (Vector)beam.controller.view.addLoadButtons.Buttons.OfType<ixsavo.view.beam.buttons.SimpleButton>().Single().frame.Midpoint());
            paint(beam);
            tap(beam, on(beam, "A"));
            Assert.Equal("A", beam.controller.selectionAsLoadController.Model.id);
            Assert.True(beam.onKeyDown("\u007f", jalrofen.view.SpecialKey.delete));
            Assert.DoesNotContain(controller.beamModel.supports, s => s.id == "A");
            Assert.Single(controller.beamModel.supports);
            waitFor(results, r => r.results.reactions.constraintResultsById.Count == 1 && !r.results.reactions.constraintResultsById.ContainsKey("A"));
        }

        [Fact]
        public void TheNumpadMovesASelectedLoadAlongTheBeam()
        {
            var (screen, controller) = openDesign();
            var beam = screen.contentScrollView.subviews.OfType<DesignBeamView>().Single();
            var results = new List<ixsavo.model.calculation.SHBeamCalculationResult>();
            controller.BeamCalculated += r => { lock (results) results.Add(r); };
            paint(beam);
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
            paint(beam);
            tap(beam, (Vector)beam.controller.view.addLoadButtons.Buttons.OfType<ixsavo.view.beam.buttons.SimpleButton>().Single().frame.Midpoint());
            beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger(); // the palette is put away
            paint(beam);
            tap(beam, on(beam, "P")); // a touch on the load starts a numpad session on its position
            var numpad = controller.numpadView;
            Assert.Same(beam.controller.view.selection.loadView.leftPositionLabelController, controller.numpadController);
            var deadline = DateTime.UtcNow.AddSeconds(5);
            while (!numpad.isEditing && DateTime.UtcNow < deadline)
                Thread.Sleep(20);
            Assert.True(numpad.isEditing);
            var keys = numpad.subviews.OfType<ixsavo.view.design.numpad.NumpadButton>().ToArray();
            for (var n = 0; n < 6; n++)
                keys.Single(k => k.Text == "\u232b").trigger();
            keys.Single(k => k.Text == "2").trigger();
            paint(beam);
            tap(beam, new Vector(beam.frame.width / 2, 4)); // a touch beside the beam ends the session
            var load = controller.beamModel.pointLoads.Single();
            Assert.Equal(2, load.position.value, 6);
            var supportId = controller.beamModel.supports.Single(s => s.id != "A").id;
            var result = waitFor(results, r => r.results.reactions.constraintResultsById.ContainsKey(supportId) && Math.Abs(r.results.reactions.constraintResultsById["A"].force - P * (L - 2) / L) < 1e-6);
            Assert.Equal(P * 2 / L, result.results.reactions.constraintResultsById[supportId].force, 6);
        }

        [Fact]
        public void TheTitleEditedOnTheAnnotationsIsTheDesignsOnTheHomeScreen()
        {
            var (screen, controller) = openDesign();
            var annotations = screen.contentScrollView.subviews.OfType<AnnotationsView>().Single();
            var title = annotations.subviews.OfType<PortableTextBox>().Single();
            title.emitValueChanged("Footbridge");
            Assert.Equal("Footbridge", ((BeamAnalysisFile)PersistenceService.Default.ModelFileIO.get("beam").option).title);
        }
    }
}
