using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using AppKit;
using beamer.model.crosssection;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.osx.view;
using ixsavo.view.design.controller;
using ixsavo.view.design.editor;
using ixsavo.view.design.geometrycard;
using ixsavo.view.design.shapeeditor;
using jalrofen.app;
using jalrofen.numerics;
using jalrofen.view;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>The shape editor card of the design screen: a shape template, a dimension typed on its label, a rotation.</summary>
    public class ShapeEditorTests
    {
        /// <summary>
        /// Span in m, load in N, modulus in Pa, matching the unit keys open uses.
        /// </summary>
        const double L = 6, P = 10000, E = 200e9;

        static value_with_units m(double v) => new value_with_units(v, LengthUnits.Meter.key);

        /// <summary>Opens a 6 m beam on the <paramref name="left"/> support and a hinge, 10 kN at mid-span; gives the calculations that follow.</summary>
        static (DesignView screen, BeamDesignViewController controller, List<SHBeamCalculationResult> results) open(string home = null, string left = "simple_support")
        {
            // A home passed in keeps what was set in it before, such as the inch-pound test's
            // units.
            home ??= TestProgram.newHome();
            TestProgram.start(home);
            var d = new BeamAnalysisFile {
                modelId = "beam", title = "Beam", beamLength = m(L),
                material = new material_model { elasticModulus = new value_with_units(E, PressureUnits.Pa.key) },
                crossSection = new geometry_model { momentOfInertia = new value_with_units(1e-4, InertiaUnits.Meter.key), area = new value_with_units(5e-3, AreaUnits.Meter.key) },
                pointLoads = new HashSet<LoadModel>(), distributedLoads = new HashSet<LoadModelEx>(), supports = new HashSet<ConstraintModel>(),
            };
            d.supports.Add(new ConstraintModel { id = "A", type = left, position = m(0) });
            d.supports.Add(new ConstraintModel { id = "B", type = "hinge_support", position = m(L) });
            // A negative magnitude loads the beam downward, so minDeflection comes out negative.
            d.pointLoads.Add(new LoadModel { id = "P", type = LoadType.Force, position = m(L / 2), magnitude = new value_with_units(-P, ForceUnits.Newton.key) });
            PersistenceService.Default.ModelFileIO.save(d);
            // Started again on the same home so the design list holds the file just saved.
            TestProgram.start(home);
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            ((ixsavo.view.home.DesignListView)((INativeView)navigation.currentChild.View).portableView).openEditViewForModel("beam");
            var screen = (DesignView)((INativeView)navigation.currentChild.View).portableView;
            // The controller is a private field read by reflection. Renaming _appController breaks
            // every test here.
            var controller = (BeamDesignViewController)typeof(DesignView).GetField("_appController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
            var results = new List<SHBeamCalculationResult>();
            // The event may fire off the test thread, so the list is locked here and wherever it
            // is read.
            controller.calculationController.BeamCalculated += r => { lock (results) results.Add(r); };
            return (screen, controller, results);
        }

        // The calculation of the section of inertia I: the mid-span deflection of the simply supported beam.
        static void calculatedWith(List<SHBeamCalculationResult> results, double I)
        {
            // Results arrive asynchronously, so this polls until any result matches, not only the
            // latest. With I = 1e-4, PL³/(48EI) = 10000·216/(48·200e9·1e-4) = 0.00225 m, and
            // adding it to a minDeflection of -0.00225 gives about zero.
            var deadline = DateTime.UtcNow + TestProgram.wait;
            while (DateTime.UtcNow < deadline)
            {
                lock (results)
                    if (results.Any(r => Math.Abs(r.results.summary.Value.minDeflection.value + P * L * L * L / (48 * E * I)) < 1e-9))
                        return;
                Thread.Sleep(20);
            }
            Assert.Fail($"no calculation with I = {I}");
        }

        /// <summary>The shape template <paramref name="name"/> picked on the shape card: its editor, once it shows the shape.</summary>
        static CrossSectionEditView pick(DesignView screen, BeamDesignViewController controller, string name, string renderHint)
        {
            var card = screen.contentScrollView.subviews.OfType<EditGeometryCardView>().Single();
            TestProgram.calculationAfter(controller.calculationController, () => card.subviews.OfType<LabelButtonUIViewEx>().Single(b => b.Text == name).trigger());
            var deadline = DateTime.UtcNow + TestProgram.wait;
            // renderHint changes only once the template is the design's section. Until then the
            // card may still hold the earlier one.
            while (controller.beamModel.crossSection?.renderHint != renderHint && DateTime.UtcNow < deadline)
                Thread.Sleep(20);
            Foundation.MainThreadQueue.Drain(); // the run loop shows the edit on the card
            var editor = card.subviews.OfType<CrossSectionEditView>().Single();
            Assert.False(editor.isHidden);
            Assert.Contains("<path", ixsavo.api.ExportLinkService.drawSvg(editor)); // drawn with its labels
            return editor;
        }

        /// <summary>A touch on the label at (x, y), the unit key <paramref name="unit"/> if named, the value typed on the numpad, a touch beside it: the value in the label's units.</summary>
        static double type(BeamDesignViewController controller, CrossSectionEditView editor, double x, double y, string typed, string unit = null)
        {
            // The coordinates are the label's place in the editor for the template as laid out.
            // Moving a label means changing the numbers the tests pass.
            editor.TouchesEnded(new touch_args { location = new jalrofen.vectors.Vector(x, y) });
            // Fails unless the touch landed on a label and opened its numpad session.
            var label = Assert.IsType<CrossSectionLabelController>(controller.numpadController);
            var numpad = controller.numpadView;
            var deadline = DateTime.UtcNow + TestProgram.wait;
            while (!numpad.isEditing && DateTime.UtcNow < deadline)
                Thread.Sleep(20);
            if (unit != null)
                numpad.subviews.OfType<ixsavo.view.design.numpad.NumpadButton>().Single(k => k.Text == unit).trigger();
            // Read after the unit key, so the returned value uses the unit just chosen.
            var units = label.value.units.Value;
            var keys = numpad.subviews.OfType<ixsavo.view.design.numpad.NumpadButton>().ToArray();
            // Twelve erase presses clear the label's current text. A longer text would leave
            // digits in front of the typed ones.
            for (var n = 0; n < 12; n++)
                keys.Single(k => k.Text == "\u232b").trigger();
            foreach (var c in typed)
                keys.Single(k => k.Text == c.ToString()).trigger();
            // A touch at (1, 1), away from the labels, ends the session.
            editor.TouchesEnded(new touch_args { location = new jalrofen.vectors.Vector(1, 1) });
            // Parsed with the invariant culture, so ".05" reads the same under any system locale.
            return new value_with_units(double.Parse(typed, System.Globalization.CultureInfo.InvariantCulture), units).value;
        }

        [Fact]
        public void ATemplateEditedOnItsLabelAndTurnedIsTheDesignsSection()
        {
            var (screen, controller, results) = open();

            // A shape template for the design's section: its properties are the design's.
            var editor = pick(screen, controller, "Rectangular solid", "rectangular_solid");
            var shape = (RectangularSolidCrossSectionModel)controller.model.crossSectionView.model;
            double b = shape.width.value, h = shape.height.value;
            // b·h³/12 is the rectangle's inertia about its horizontal axis.
            Assert.Equal(b * h * h * h / 12, controller.beamModel.crossSection.momentOfInertia.value, 12);
            calculatedWith(results, b * h * h * h / 12);
            var drawn = ixsavo.api.ExportLinkService.drawSvg(editor);

            // A touch on the height's label, 3 typed on the numpad, a touch beside it.
            h = type(controller, editor, 170, 63, "3");
            Assert.Equal(h, shape.height.value, 12);
            Assert.Equal(b * h * h * h / 12, controller.beamModel.crossSection.momentOfInertia.value, 12);
            calculatedWith(results, b * h * h * h / 12);

            // Each edit stores a revision of the section, the design on the last; undone, the stresses are the earlier outline's.
            var reference = controller.beamModel.crossSection.reference.Value;
            // A stored revision's height is the largest y over its first path's points. Revision
            // "1" must differ from the edited height.
            double height(string revision) => PersistenceService.Default.loadObject<PersistedCrossSectionModel>(default, "cross-section", reference.id, revision).paths[0].Max(q => q[1]);
            Assert.True(height(reference.revision) == h && height("1") != h);
            var undo = screen.contentScrollView.subviews.OfType<DesignViewTopToolbar>().Single().subviews.OfType<RoundButtonUIViewEx>().Single(u => u.Text == "\uf0e2");
            TestProgram.calculationAfter(controller.calculationController, () => undo.trigger());
            // The chart's diagram is a private field. Its extent spans the section's depth, so
            // after the undo it matches revision "1".
            var page = (ixsavo.model.calculation.diagrams.new_diagram.chart_diagram)typeof(ixsavo.view.design.resultspanel.ChartPage).GetField("diagram", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(controller.sectionStresses.topBendingStressPage);
            Assert.Equal(height("1"), page.extent.Item2 - page.extent.Item1, 9);
            Foundation.MainThreadQueue.Drain();
            Assert.Equal(drawn, ixsavo.api.ExportLinkService.drawSvg(editor)); // the card shows the undone height
            // Later inertia checks use the undone height, not the typed 3.
            h = height("1");
            // A first deflection limit typed: the screen scrolled down to the limits card, its empty input clicked, 300 clicked on the numpad's keys.
            TestProgram.scroll(new CoreGraphics.CGPoint(350, 400), -400);
            TestProgram.calculationAfter(controller.calculationController, () => {
                TestProgram.click(screen.contentScrollView.subviews.OfType<ixsavo.view.design.limitscard.LimitsCard>().First().subviews.SelectMany(r => r.subviews).OfType<ixsavo.view.design.numpad.ValueWithUnitsInputView>().Single());
                // The numpad starts with zero height and is laid out on the main queue, so the
                // queue is drained while polling.
                for (var deadline = DateTime.UtcNow + TestProgram.wait; controller.numpadView.frame.height == 0 && DateTime.UtcNow < deadline; Thread.Sleep(20)) Foundation.MainThreadQueue.Drain();
                foreach (var key in "300")
                    TestProgram.click(controller.numpadView.subviews.OfType<ixsavo.view.design.numpad.NumpadButton>().Single(k => k.Text == key.ToString()));
            });
            Assert.Equal(300, controller.beamModel.limits.deflectionLimitDenominator);
            // Setting a limit must leave the undone section as it was.
            Assert.Equal(b * h * h * h / 12, controller.beamModel.crossSection.momentOfInertia.value, 12);

            // Turned a quarter by a click on the rotate glyph where the editor draws it: the undone section bends about its other axis.
            TestProgram.clickDrawn(editor, "\u27f3");
            Assert.Equal(90, controller.model.getRotationDegreesClockwiseIntValue());
            // A quarter turn swaps the roles of b and h, giving h·b³/12.
            Assert.Equal(h * b * b * b / 12, controller.beamModel.crossSection.momentOfInertia.value, 12);
            calculatedWith(results, h * b * b * b / 12);
        }

        [Fact]
        public void ThePlotOfAProppedCantileverShowsTheTopFibrePressedAndStretched()
        {
            var (screen, controller, _) = open(left: "fixed_support");
            pick(screen, controller, "Rectangular solid", "rectangular_solid");
            var plot = screen.contentScrollView.subviews.OfType<EditGeometryCardView>().Single().subviews.OfType<BendingStressPlotView>().Single();
            // Each curve's area ends on the top fibre's stress (y 0), then the zero line: the sagging moment at mid-span presses
            // the top fibre (left of the zero line), the hogging moment at the fixed end stretches it (right).
            var top = new System.Text.RegularExpressions.Regex("L(-?[\\d.]+) 0L([\\d.]+) 0L");
            double at(System.Text.RegularExpressions.Match c, int i) => double.Parse(c.Groups[i].Value, System.Globalization.CultureInfo.InvariantCulture);
            double[] tops() => top.Matches(ixsavo.api.ExportLinkService.drawSvg(plot)).Select(c => at(c, 1) - at(c, 2)).ToArray();
            bool both() => tops().Any(x => x < -1) && tops().Any(x => x > 1);
            for (var deadline = DateTime.UtcNow + TestProgram.wait; !both() && DateTime.UtcNow < deadline; Thread.Sleep(20))
                Foundation.MainThreadQueue.Drain();
            Assert.True(both(), string.Join(" ", tops())); // the top fibre's stress of each curve drawn, from the zero line
        }

        [Fact]
        public void WithInchPoundSettingsATemplatesDepthLabelReadsAndIsTypedInInches()
        {
            var home = TestProgram.newHome();
            TestProgram.start(home);
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            ((INativeView)navigation.currentChild.View).portableView.subviews.OfType<ixsavo.view.home.HomeTopToolbar>().Single().subviews.OfType<RoundButtonUIViewEx>().Single(b => b.Text == "\uf013").trigger();
            var settings = (ixsavo.view.settings.ApplicationSettingsView)((INativeView)navigation.currentChild.View).portableView;
            foreach (var unit in new[] { "in", "lb" })
                settings.panel.unitsView.subviews.OfType<PortableButton>().Single(b => b.text == unit).trigger();
            settings.subviews.OfType<ixsavo.view.components.SimpleNavigationTopToolbar>().Single().back_button.trigger();
            // open restarts on the same home, so the unit choice must have been stored there.
            var (screen, controller, _) = open(home);
            var editor = pick(screen, controller, "I beam", "i_beam");
            Assert.Contains(">8.00 in<", ixsavo.api.ExportLinkService.drawSvg(editor)); // the depth, 0.203 m
            type(controller, editor, 165, 63, "12"); // a touch on the depth's label, 12 typed, a touch beside it
            // 12 in typed is 0.3048 m in the model.
            Assert.Equal(0.3048, ((IBeamCrossSectionModel)controller.model.crossSectionView.model).totalHeight.value, 9);
            TestProgram.start(TestProgram.newHome()); // the defaults again for the other tests
        }

        [Fact]
        public void AHollowTemplateIsDrawnWithItsHoleAmidItsLabelsAndNamedOnTheSectionCard()
        {
            var (screen, controller, _) = open();
            var editor = pick(screen, controller, "Rectangular pipe", "rectangular_pipe");
            // The templates in rows over the editor, each name within its button.
            var templates = screen.contentScrollView.subviews.OfType<EditGeometryCardView>().Single().subviews.OfType<LabelButtonUIViewEx>().ToArray();
            foreach (var b in templates)
            {
                Assert.True(jalrofen.drawing.GraphicsShorthands.measureText(b.Text, b.TextFont).x <= b.frame.width, b.Text);
                // Each button ends above the editor's frame and overlaps no other button.
                Assert.True(b.frame.y + b.frame.height <= editor.frame.y && templates.All(o => o == b || !o.frame.IntersectsWith(b.frame)), b.Text);
            }
            // The outline and its hole, each a figure of its own, inside the frame the labels stand around.
            var d = System.Text.RegularExpressions.Regex.Match(ixsavo.api.ExportLinkService.drawSvg(editor), "<path d=\"([^\"]*)\"[^>]*evenodd").Groups[1].Value;
            Assert.Equal(2, d.Count(c => c == 'M'));
            // The numbers alternate x then y, so even indices are x.
            var xy = System.Text.RegularExpressions.Regex.Matches(d, "[\\d.]+").Select(n => double.Parse(n.Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            Assert.All(xy.Where((_, i) => i % 2 == 0), x => Assert.InRange(x, 44, 146));
            Assert.All(xy.Where((_, i) => i % 2 == 1), y => Assert.InRange(y, 26, 100));
            // The section card names the template and shows its library button.
            var section = screen.contentScrollView.subviews.OfType<GeometryCardView>().Single();
            // The first label's native text field holds the template's name.
            Assert.Equal("Rectangular pipe", ((NSView)section.subviews.OfType<PortableLabelView>().First().nativeView).Subviews.OfType<NSTextField>().Single().StringValue);
            Assert.Contains($">{jalrofen.localization.LocalizedStrings.OPEN_SECTION_LIBRARY}</text>", ixsavo.api.ExportLinkService.drawSvg(section.subviews.OfType<RoundButtonUIViewEx>().Single()));
        }

        [Fact]
        public void EachDimensionOfAPipeIsSetOnItsOwnLabel()
        {
            var (screen, controller, results) = open();
            var editor = pick(screen, controller, "Round pipe", "round_pipe");
            var pipe = (RoundPipeCrossSectionModel)controller.model.crossSectionView.model;
            var D = pipe.outerDiameter.value;
            // The inner diameter's label stands under the outer diameter's.
            var d = type(controller, editor, 95, 132, ".05");
            Assert.Equal(d, pipe.innerDiameter.value, 12);
            Assert.Equal(D, pipe.outerDiameter.value, 12);
            var I = controller.beamModel.crossSection.momentOfInertia.value;
            // π/64·(D⁴ − d⁴), checked as a ratio to 1 within 3 decimals so the check holds
            // whatever the diameters' size.
            Assert.Equal(1, I / (Math.PI / 64 * (D * D * D * D - d * d * d * d)), 3);
            calculatedWith(results, I);
        }

        [Fact]
        public void ATemplatePickedAfterAnotherIsEditedOnItsOwnLabels()
        {
            var (screen, controller, results) = open();
            var editor = pick(screen, controller, "Lipped c channel", "lipped_c_channel");
            var shown = ixsavo.api.ExportLinkService.drawSvg(editor);
            // The angle picked next is stored off the main thread; the editor takes it on the main thread's run loop.
            var card = screen.contentScrollView.subviews.OfType<EditGeometryCardView>().Single();
            TestProgram.calculationAfter(controller.calculationController, () => card.subviews.OfType<LabelButtonUIViewEx>().Single(b => b.Text == "Angle").trigger());
            // Compared before the drain: the editor must still show the channel until the main
            // queue runs.
            Assert.Equal(shown, ixsavo.api.ExportLinkService.drawSvg(editor));
            Foundation.MainThreadQueue.Drain();
            Assert.NotEqual(shown, ixsavo.api.ExportLinkService.drawSvg(editor));
            // Its labels are the angle's: the long leg typed on its label is the angle's long leg.
            var angle = (AngleCrossSectionModel)controller.model.crossSectionView.model;
            // This local L is the leg. calculatedWith still uses the class's span L.
            var L = type(controller, editor, 95, 112, ".2");
            Assert.Equal(L, angle.longLegLength.value, 12);
            calculatedWith(results, controller.beamModel.crossSection.momentOfInertia.value);
        }

        [Fact]
        public void ALegTypedThroughTheThicknessIsTheValueTyped()
        {
            var (screen, controller, results) = open();
            var editor = pick(screen, controller, "Angle", "angle");
            var angle = (AngleCrossSectionModel)controller.model.crossSectionView.model;
            // In mm, the long leg's "100" cleared and "105" typed pass "10", the leg's thickness: the session goes on to the value typed, and ends.
            var L = type(controller, editor, 95, 112, "105", "mm");
            Assert.Equal(L, angle.longLegLength.value, 12);
            Assert.False(controller.numpadView.isEditing);
            calculatedWith(results, controller.beamModel.crossSection.momentOfInertia.value);
        }
    }
}
