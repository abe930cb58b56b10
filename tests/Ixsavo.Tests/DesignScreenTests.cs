/*
 * Drives the running program through its home list and design screen. A design is saved to a fresh
 * home, the program is started again, the design is opened, and the tests read what the diagram
 * cards and result pages draw and check. Results arrive asynchronously, so most assertions come
 * after a loop that sleeps 20 ms until a condition holds or TestProgram.wait passes; a loop that
 * times out leaves the next assertion to fail on the last state. Private view fields are read by
 * reflection. The reference design is a 6 m simply supported beam with a 10 kN mid-span load on
 * the W12X26 section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.design.controller;
using ixsavo.view.design.diagrams;
using ixsavo.view.design.editor;
using ixsavo.view.design.editor.diagrams.components;
using jalrofen.numerics;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>A stored design opened on the design screen (its activity, view, controller and content): after the calculation its diagrams show the results.</summary>
    public class DesignScreenTests
    {
        /// <summary>
        /// fy and fv are the strengths that the bending and shear stress badges divide by. The
        /// remaining values feed the same beam formulas as the solver tests.
        /// </summary>
        const double E = 200e9, I = 1e-4, L = 6, P = 10000, fy = 250e6, fv = 150e6;

        /// <summary>The section the design names (W12X26 of the shipped table): the stress diagrams take its modulus and area.</summary>
        static beamer.crosssection.info.ShapeInfo w12x26 => beamer.db.SectionSearchService.instance.search("W12X26").Single();

        static value_with_units m(double v) => new value_with_units(v, LengthUnits.Meter.key);

        static BeamAnalysisFile simplySupportedWithAMidSpanLoad() {
            var d = new BeamAnalysisFile {
                id = "screen", modelId = "screen", beamLength = m(L),
                material = new material_model { elasticModulus = new value_with_units(E, PressureUnits.Pa.key), yieldStrength = new value_with_units(fy, PressureUnits.Pa.key), shearStrength = new value_with_units(fv, PressureUnits.Pa.key) },
                crossSection = new geometry_model { momentOfInertia = new value_with_units(I, InertiaUnits.Meter.key), area = w12x26.Area, reference = new cross_section_reference { designationId = w12x26.designationId } },
                limits = new limits_model { deflectionLimitDenominator = 360 },
                pointLoads = new HashSet<LoadModel>(), distributedLoads = new HashSet<LoadModelEx>(), supports = new HashSet<ConstraintModel>(),
            };
            // Support A is simple at 0 and B is a hinge at L, with a downward load at mid-span.
            // The solver tests show this gives 5000 N at each end.
            d.supports.Add(new ConstraintModel { id = "A", type = "simple_support", position = m(0) });
            d.supports.Add(new ConstraintModel { id = "B", type = "hinge_support", position = m(L) });
            d.pointLoads.Add(new LoadModel { id = "P", type = LoadType.Force, position = m(L / 2), magnitude = new value_with_units(-P, ForceUnits.Newton.key) });
            return d;
        }

        /// <summary>The curve a diagram card draws (null before it got one).</summary>
        static PlotViewRenderState plotOf(DiagramViewWithLimits diagram) =>
            ((PlotViewGroupHelper)typeof(DiagramViewWithLimits).GetField("groupHelper", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(diagram)).plot.state;

        /// <summary>A card's check at the ruler: its ratio (null: nothing to check against; over 1 the badge shows a fail).</summary>
        static double? badgeOf(DiagramView diagram) => (double?)typeof(DiagramView).GetField("limitCheck", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(diagram);

        /// <summary>What a card reads at the ruler.</summary>
        static string readingOf(DiagramView diagram) => ((PlotListView)typeof(DiagramView).GetField("view", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(diagram)).xyDataView.text;

        /// <summary>What a result page draws: its diagram's ranges and labels.</summary>
        static ixsavo.model.calculation.diagrams.new_diagram.chart_diagram pageOf(ixsavo.view.design.resultspanel.ChartPage page) =>
            (ixsavo.model.calculation.diagrams.new_diagram.chart_diagram)typeof(ixsavo.view.design.resultspanel.ChartPage).GetField("diagram", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);

        /// <summary>The design opened from the home screen, its ruler at mid-span once calculated.</summary>
        static (DesignView screen, BeamDesignViewController controller) openedAtMidSpan(Action<BeamAnalysisFile> change = null)
        {
            // The section tables are loaded before the design is saved, so the W12X26 lookup and
            // the stress cards have their data.
            var home = TestProgram.newHome();
            TestProgram.start(home);
            beamer.view.services.CrossSectionApi.loadSync();
            var design = simplySupportedWithAMidSpanLoad();
            // The change is made before the save, so each variant is stored and opened exactly as
            // the base design is.
            change?.Invoke(design);
            jalrofen.app.PersistenceService.Default.ModelFileIO.save(design);
            // The program is started again so the home list includes the saved design.
            TestProgram.start(home);
            var navigation = (ixsavo.osx.view.CustomNavigationController)AppKit.NSApplication.SharedApplication.KeyWindow.ContentViewController;
            ((ixsavo.view.home.DesignListView)((jalrofen.view.INativeView)navigation.currentChild.View).portableView).openEditViewForModel("screen");
            var screen = (DesignView)((jalrofen.view.INativeView)navigation.currentChild.View).portableView;
            // The design view keeps its controller in a private field, which is read by
            // reflection.
            var controller = (BeamDesignViewController)typeof(DesignView).GetField("_appController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
            // The deflection results page is filled after the cards, so its ranges are the sign
            // that the first calculation has reached the whole screen.
            for (var deadline = DateTime.UtcNow + TestProgram.wait; pageOf(controller.sectionStresses.deflection).ranges.Length == 0 && DateTime.UtcNow < deadline; Thread.Sleep(20)) { }
            var ruler = controller.diagramsView.rulerView;
            var overlay = screen.contentScrollView.subviews.OfType<DesignDiagramsView>().Single();
            var y = ruler.frame.y + ruler.frame.height / 2;
            // The drag starts on the ruler's current screen location and ends at the middle of its
            // frame, which the later readings take as x = L/2. The y coordinate is the ruler's
            // mid-height.
            overlay.TouchesBegan(new jalrofen.view.touch_args { location = new jalrofen.vectors.Vector(ruler.rulerScreenLocation, y) });
            overlay.TouchesMoved(new jalrofen.view.touch_args { location = new jalrofen.vectors.Vector(ruler.frame.x + ruler.frame.width / 2, y) });
            overlay.TouchesEnded(new jalrofen.view.touch_args { location = new jalrofen.vectors.Vector(ruler.frame.x + ruler.frame.width / 2, y) });
            return (screen, controller);
        }

        /// <summary>Paints the view and each shown view in it.</summary>
        static void paintTree(jalrofen.view.IPortableView view)
        {
            (view as jalrofen.view.APortableView)?.paint(new jalrofen.drawing.svg.SvgGraphics(view.frame.width, view.frame.height));
            // Hidden views and their subtrees are skipped. Each view is painted into its own
            // SvgGraphics the size of its frame, and only APortableView instances paint.
            foreach (var v in view.subviews.Where(v => !v.isHidden))
                paintTree(v);
        }

        [Fact]
        public void ANewBlankDesignFromTheHomeCardLaysOutAndPaints()
        {
            // A fresh home has no designs; triggering the first card of the create-new row opens a
            // blank design.
            TestProgram.start(TestProgram.newHome());
            var window = AppKit.NSApplication.SharedApplication.KeyWindow;
            var navigation = (ixsavo.osx.view.CustomNavigationController)window.ContentViewController;
            ((ixsavo.view.home.DesignListView)((jalrofen.view.INativeView)navigation.currentChild.View).portableView).createNewModelView.subviews.OfType<ixsavo.view.home.CardView>().First().trigger();
            var screen = Assert.IsType<DesignView>(((jalrofen.view.INativeView)navigation.currentChild.View).portableView);
            var controller = (BeamDesignViewController)typeof(DesignView).GetField("_appController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
            // The recalculation is forced and the main-thread queue drained, so the results are
            // delivered before the layout pass and painting.
            controller.calculationController.recalculate(true);
            Foundation.MainThreadQueue.Drain();
            window.ContentView.LayoutSubtreeIfNeeded(); // the shape editor with no shape yet, the results pages' toolbars
            paintTree(screen); // the message view: "Add a support to the beam."
            // With no supports the beam cannot be solved, and the message view is shown.
            Assert.False(screen.contentScrollView.subviews.OfType<ixsavo.view.design.messageview.MessageView>().Single().isHidden);
        }

        [Fact]
        public void AClickOnTheBackgroundThrowsNothing()
        {
            var (screen, _) = openedAtMidSpan();
            var bar = screen.contentScrollView.subviews.OfType<DesignViewTopToolbar>().Single().frame;
            // The click lands 8 points right of the top toolbar, where no control is. The test
            // passes if draining the queue throws nothing.
            TestProgram.click(new CoreGraphics.CGPoint(bar.x + bar.width + 8, bar.y + bar.height / 2)); // beside the toolbar, between the columns
            Foundation.MainThreadQueue.Drain(); // throws nothing
        }

        [Fact]
        public void TheLimitsCardTakesLOverDenominatorAndTheDeflectionCheckFollows()
        {
            var (screen, controller) = openedAtMidSpan();
            // The first limits card is the scroll view's own; the others belong to the panels
            // counted in the next test.
            var card = screen.contentScrollView.subviews.OfType<ixsavo.view.design.limitscard.LimitsCard>().First();
            var input = card.subviews.SelectMany(row => row.subviews).OfType<ixsavo.view.design.numpad.ValueWithUnitsInputView>().Single();
            Assert.True(input.frame.width > 0 && input.frame.height > 0);
            card.TouchesEnded(new jalrofen.view.touch_args { location = new jalrofen.vectors.Vector(10, 30) }); // a touch on the card edits its limit
            // delta = 10000 × 216 / (48 × 2e7) = 0.00225 m. Against L/360 = 0.0167 m the ratio is
            // about 0.135.
            double delta = P * L * L * L / (48 * E * I);
            // The badge may carry the deflection's sign, so it is compared by absolute value; the
            // loop waits for a nonzero ratio.
            for (var deadline = DateTime.UtcNow + TestProgram.wait; (badgeOf(controller.deflectionDiagram) ?? 0) == 0 && DateTime.UtcNow < deadline; Thread.Sleep(20)) { }
            Assert.Equal(delta / (L / 360), Math.Abs(badgeOf(controller.deflectionDiagram) ?? 0), 6); // the stored L/360, checked as the design opens
            // For 500 the limit is 0.012 m and the ratio 0.1875; for 100 the limit is 0.06 m and
            // the ratio 0.0375.
            foreach (var d in new[] { 500, 100 })
            {
                // The denominator is written through the input's adapter as a dimensionless
                // number, as a numpad entry would be.
                input.adapter.writeToModel(d, DimensionlessUnits.Dimensionless.key);
                // The loop waits until the badge equals delta·d/L, which is delta/(L/d) rewritten,
                // to within 1e-9.
                for (var deadline = DateTime.UtcNow + TestProgram.wait; Math.Abs(Math.Abs(badgeOf(controller.deflectionDiagram) ?? 0) - delta * d / L) > 1e-9 && DateTime.UtcNow < deadline; Thread.Sleep(20)) { }
                // The plot's lower y range reaches down to the limit line at -L/d.
                Assert.Equal(-L / d, plotOf(controller.deflectionDiagram).plot.Value.Item2.ymin.value, 9); // the limit line
                Assert.Equal(delta / (L / d), Math.Abs(badgeOf(controller.deflectionDiagram).Value), 6); // the check at mid-span: below 1, a pass
            }
        }

        [Fact]
        public void EachLimitsCardLaysItsRowWithinItself()
        {
            var (screen, _) = openedAtMidSpan();
            AppKit.NSApplication.SharedApplication.KeyWindow.ContentView.LayoutSubtreeIfNeeded(); // the window's layout pass
            var cards = screen.contentScrollView.subviews.OfType<ixsavo.view.design.limitscard.LimitsCard>().ToArray();
            // Exactly three limits cards exist. The two in the panels have zero size, so the
            // bounds check below holds for them trivially.
            Assert.Equal(3, cards.Length); // the scroll view's, and the serviceability and design-limits panels' (0x0)
            foreach (var card in cards)
                Assert.All(card.subviews.SelectMany(row => row.subviews), v => Assert.True(v.frame.width >= 0 && v.frame.x + v.frame.width <= card.frame.width));
            // The label in each card's second row must be fully opaque.
            Assert.All(cards, card => Assert.Equal(1, ((AppKit.NSTextField)((AppKit.NSView)card.subviews[1].subviews[0].nativeView).Subviews.Single()).TextColor.AlphaComponent)); // 'Deflection limit L /:' visible
        }

        [Fact]
        public void ADiagramCardPaintsItsName()
        {
            var (_, controller) = openedAtMidSpan();
            var g = new jalrofen.drawing.svg.SvgGraphics(400, 200);
            // The card's title and symbol appear in the SVG as text content, hence the angle
            // brackets in the search.
            controller.momentDiagram.paint(g);
            Assert.Contains(">Moment<", g.ToString());
            Assert.Contains(">M<", g.ToString());
            var d = new jalrofen.drawing.svg.SvgGraphics(400, 200);
            controller.deflectionDiagram.paint(d);
            Assert.Contains(">Y neg Z neg<", d.ToString()); // its subcaption on its own line, not over the ratio's
        }

        [Fact]
        public void ALibrarySectionsStressCardsReadAfterARestart()
        {
            var (_, controller) = openedAtMidSpan(); // the section tables not loaded at the start
            // The loop waits for the bottom stress card's ratio, which needs the section tables
            // loaded during open.
            for (var deadline = DateTime.UtcNow + TestProgram.wait; (badgeOf(controller.bottomBendingStressDiagram) ?? 0) == 0 && DateTime.UtcNow < deadline; Thread.Sleep(20)) { }
            double S = w12x26.getOptionalValue(beamer.model.db.shape_property_key.elastic_section_modulus_xx).Value.value;
            // The ratio is M/S/fy with M = PL/4 = 15000 N·m and S from the table at the ruler's
            // mid-span. The moment card shows the same ratio.
            Assert.Equal(P * L / 4 / S / fy, badgeOf(controller.bottomBendingStressDiagram).Value, 6);
            Assert.Equal(P * L / 4 / S / fy, badgeOf(controller.momentDiagram).Value, 6);
            // The card's reading must not show a zero stress.
            Assert.DoesNotContain("= 0 ", readingOf(controller.bottomBendingStressDiagram));
        }

        [Fact]
        public void ASectionOfTheDesignsOwnOrTurnedIsCheckedWithItsModulusAboutTheAxisItBendsOn()
        {
            double badge(BeamDesignViewController c)
            {
                // The badge is read from the moment card once it is nonzero.
                for (var deadline = DateTime.UtcNow + TestProgram.wait; (badgeOf(c.momentDiagram) ?? 0) == 0 && DateTime.UtcNow < deadline; Thread.Sleep(20)) { }
                return badgeOf(c.momentDiagram).Value;
            }
            // The design's own section: a 0.1 m wide, 0.2 m deep rectangle's outline, S = b h² / 6.
            var (_, own) = openedAtMidSpan(d => {
                // A 0.1 × 0.2 m rectangle is saved under the design's id, and the design's
                // reference names it with the revision the save gave it.
                var section = new PersistedCrossSectionModel { version = PersistedCrossSectionModel.currentVersion, id = "screen", paths = new[] { new[] { new[] { 0, 0.0 }, new[] { 0.1, 0 }, new[] { 0.1, 0.2 }, new[] { 0, 0.2 } } } };
                section.save();
                d.crossSection = d.crossSection with { reference = new cross_section_reference { id = "screen", revision = section.revision } };
            });
            // S = 0.1 × 0.04 / 6 ≈ 6.67e-4 m³, so the ratio is 15000 / 6.67e-4 / 250e6 = 0.09.
            Assert.Equal(P * L / 4 / (0.1 * 0.2 * 0.2 / 6) / fy, badge(own), 6);
            Assert.DoesNotContain("= 0 ", readingOf(own.bottomBendingStressDiagram));
            // A library section turned a quarter bends about its minor axis.
            var (_, turned) = openedAtMidSpan(d => d.crossSection = d.crossSection with { reference = d.crossSection.reference.Value with { rotation = 90 } });
            // Turned 90 degrees, the section is checked with the table's minor-axis modulus Sy.
            Assert.Equal(P * L / 4 / w12x26.getOptionalValue(beamer.model.db.shape_property_key.elastic_section_modulus_yy).Value.value / fy, badge(turned), 6);
        }

        /// <summary>The section card's library button, the section's row and the library's close button clicked: the section.</summary>
        static beamer.crosssection.info.ShapeInfo pickInLibrary(DesignView screen, BeamDesignViewController controller, string designation)
        {
            // The geometry card's single round button opens the library, and the navigation's
            // current child becomes the selection panel.
            screen.contentScrollView.subviews.OfType<ixsavo.view.design.geometrycard.GeometryCardView>().Single().subviews.OfType<jalrofen.view.RoundButtonUIViewEx>().Single().trigger();
            var navigation = (ixsavo.osx.view.CustomNavigationController)AppKit.NSApplication.SharedApplication.KeyWindow.ContentViewController;
            var library = (ixsavo.view.geometrylibrary.SelectCrossSectionPanel)((jalrofen.view.INativeView)navigation.currentChild.View).portableView;
            var list = library.subviews.OfType<ixsavo.view.crosssections.library.GeometryListView>().Single();
            // The list's private cells map holds each shown ShapeInfo with its cell view.
            var cells = (System.Collections.IDictionary)typeof(ixsavo.view.crosssections.library.GeometryListView).GetField("cells", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);
            // Single fails if the designation is not listed or is listed more than once.
            var shape = cells.Keys.Cast<beamer.crosssection.info.ShapeInfo>().Single(x => x.designationFPS == designation);
            // The cell is triggered through TestProgram.calculationAfter, together with the
            // design's calculation controller.
            TestProgram.calculationAfter(controller.calculationController, () => ((jalrofen.view.PortableCellView)cells[shape]).trigger());
            // Closing the summary returns to the design screen, and draining the queue applies the
            // pick there.
            library.shapeSummaryView.closeButton.trigger(); // back to the design
            Foundation.MainThreadQueue.Drain();
            return shape;
        }

        [Fact]
        public void AnUndoneLibraryPickLeavesNoLibraryShapeOnTheCardOfTheDesignsOwnOutline()
        {
            var (screen, controller) = openedAtMidSpan(d => {
                var section = new PersistedCrossSectionModel { version = PersistedCrossSectionModel.currentVersion, id = "screen", paths = new[] { new[] { new[] { 0, 0.0 }, new[] { 0.1, 0 }, new[] { 0.1, 0.2 }, new[] { 0, 0.2 } } } };
                section.save();
                d.crossSection = d.crossSection with { reference = new cross_section_reference { id = "screen", revision = section.revision } };
            });
            var editor = screen.contentScrollView.subviews.OfType<ixsavo.view.design.geometrycard.EditGeometryCardView>().Single().subviews.OfType<ixsavo.view.design.shapeeditor.CrossSectionEditView>().Single();
            // After a library section is picked, the shape card shows an editor for it.
            pickInLibrary(screen, controller, "W14X22");
            Assert.False(editor.isHidden);
            // The undo button is the toolbar's round button with that glyph text.
            var undo = screen.contentScrollView.subviews.OfType<DesignViewTopToolbar>().Single().subviews.OfType<jalrofen.view.RoundButtonUIViewEx>().Single(b => b.Text == "\uf0e2");
            TestProgram.calculationAfter(controller.calculationController, () => TestProgram.click(undo));
            Foundation.MainThreadQueue.Drain();
            // The undo restores the reference to the design's own outline, id "screen".
            Assert.Equal("screen", controller.beamModel.crossSection.reference.Value.id);
            // The editor is hidden rather than still showing the picked section's shape.
            Assert.True(editor.isHidden); // W14X22's shape no longer stands for the outline (its own shape is not at hand)
        }

        [Fact]
        public void ALibrarySectionPickedIsDrawnOnTheShapeCardAndTurnedByItsRotateGlyph()
        {
            var (screen, controller) = openedAtMidSpan();
            var editor = screen.contentScrollView.subviews.OfType<ixsavo.view.design.geometrycard.EditGeometryCardView>().Single().subviews.OfType<ixsavo.view.design.shapeeditor.CrossSectionEditView>().Single();
            Foundation.MainThreadQueue.Drain();
            // A reopened design that names W12X26 already shows its shape on the card.
            Assert.False(editor.isHidden); // the reopened design's W12X26
            var w14 = pickInLibrary(screen, controller, "W14X22");
            Assert.False(editor.isHidden);
            // The exported drawing of the editor must contain a path, meaning the picked section's
            // outline.
            Assert.Contains("<path", ixsavo.api.ExportLinkService.drawSvg(editor)); // the picked section, drawn with its labels
            // The rotate glyph drawn on the editor is clicked; the loop that follows waits until
            // the model reports a rotation of 90 degrees clockwise.
            TestProgram.calculationAfter(controller.calculationController, () => TestProgram.clickDrawn(editor, "\u27f3"));
            for (var deadline = DateTime.UtcNow + TestProgram.wait; controller.model.getRotationDegreesClockwiseIntValue() != 90 && DateTime.UtcNow < deadline; Thread.Sleep(20)) { }
            Assert.Equal(w14.designationId, controller.beamModel.crossSection.reference.Value.designationId);
            // After the turn, the design's inertia is within 1% of the section's Iy, so the beam
            // bends about its weak axis.
            Assert.True(Math.Abs(controller.beamModel.crossSection.momentOfInertia.value / w14.Iy.value - 1) < 1e-2); // bends about its weak axis
            var check = P * L / 4 / w14.getOptionalValue(beamer.model.db.shape_property_key.elastic_section_modulus_yy).Value.value / fy; // with Sy
            // The loop waits for the moment badge to reach the Sy-based ratio, then asserts it to
            // six places.
            for (var deadline = DateTime.UtcNow + TestProgram.wait; Math.Abs((badgeOf(controller.momentDiagram) ?? 0) - check) > 1e-6 && DateTime.UtcNow < deadline; Thread.Sleep(20)) { }
            Assert.Equal(check, badgeOf(controller.momentDiagram).Value, 6);
        }

        [Fact]
        public void ACalculationThatCameBeforeTheDesignScreenWasMadeReachesIt()
        {
            var home = TestProgram.newHome();
            TestProgram.start(home);
            beamer.view.services.CrossSectionApi.loadSync();
            jalrofen.app.PersistenceService.Default.ModelFileIO.save(simplySupportedWithAMidSpanLoad());
            TestProgram.start(home);
            var navigation = (ixsavo.osx.view.CustomNavigationController)AppKit.NSApplication.SharedApplication.KeyWindow.ContentViewController;
            // The home list's private user context supplies the units that the new controller and
            // the pushed activity share.
            var userContext = (jalrofen.app.user_context)typeof(ixsavo.view.home.DesignListView).GetField("_userContext", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(((jalrofen.view.INativeView)navigation.currentChild.View).portableView);
            // The home list's steps to open a design, its first calculation come before the screen is made (a busy machine).
            var controller = new BeamDesignViewController { userUnits = userContext.units };
            var calculated = new ManualResetEventSlim();
            // The handler is attached before openModel, so the first calculation cannot be missed.
            controller.calculationController.BeamCalculated += _ => calculated.Set();
            controller.openModel("screen", true);
            Assert.True(calculated.Wait(TestProgram.wait));
            // The half-second wait lets the results arrive while no views are attached.
            Thread.Sleep(500); // its results handed to no views
            // The activity is pushed with the already-calculated controller as its context; the
            // next loop waits for those results to appear on the result pages.
            jalrofen.app.Platform.Current.UIFramework.pushActivity<ixsavo.view.design.DesignViewActivity>(userContext, controller, new jalrofen.core.config.activity_props());
            for (var deadline = DateTime.UtcNow + TestProgram.wait; pageOf(controller.sectionStresses.deflection).ranges.Length == 0 && DateTime.UtcNow < deadline; Thread.Sleep(20)) { }
            // Two ranges on the deflection page show that results computed before the screen
            // existed were delivered to it.
            Assert.Equal(2, pageOf(controller.sectionStresses.deflection).ranges.Length); // the results reached the screen
        }

        [Fact]
        public void TheTopStressCardReadsTheTopFibreInCompression()
        {
            var (_, controller) = openedAtMidSpan();
            for (var deadline = DateTime.UtcNow + TestProgram.wait; (badgeOf(controller.topBendingStressDiagram) ?? 0) == 0 && DateTime.UtcNow < deadline; Thread.Sleep(20)) { }
            // The top reading must be the bottom reading's value with a minus sign, that is −M/S
            // against +M/S. This relies on the bottom reading starting with exactly "σ bottom = ".
            Assert.Equal("σ top = -" + readingOf(controller.bottomBendingStressDiagram).Substring("σ bottom = ".Length), readingOf(controller.topBendingStressDiagram)); // -M/S
        }

        [Fact]
        public void ATouchOnADiagramCardOpensItsResultsPage()
        {
            var (screen, controller) = openedAtMidSpan();
            Assert.True(controller.sectionStresses.deflection.isHidden);
            // A touch on the card itself, without moving the ruler, opens its results page in the
            // panel.
            controller.deflectionDiagram.TouchesEnded(new jalrofen.view.touch_args { location = new jalrofen.vectors.Vector(20, 20) });
            Assert.False(controller.sectionStresses.deflection.isHidden);
            // Only the touched card's page is shown; the moment page stays hidden.
            Assert.True(controller.sectionStresses.moment.isHidden);
            Assert.True(controller.sectionStresses.deflection.frame.height > 0 && controller.sectionStresses.deflection.frame.width > 0); // the page has the panel's room
            Assert.Equal(2, pageOf(controller.sectionStresses.deflection).ranges.Length);
            AppKit.NSApplication.SharedApplication.KeyWindow.ContentView.LayoutSubtreeIfNeeded(); // the page lays its diagrams out
            var area = controller.sectionStresses.deflection.subviews.OfType<DesignDiagramsView>().Single().diagramArea;
            // After layout, the page's diagram area must lie inside the page horizontally.
            Assert.True(area.x >= 0 && area.width > 0 && area.x + area.width <= controller.sectionStresses.deflection.frame.width); // within the page
        }

        [Fact]
        public void AClickAtADiagramCardsCentreOpensItsResultsPage()
        {
            var (_, controller) = openedAtMidSpan(); // the ruler at mid-span, down the cards' centres
            // Resetting the ruler position makes it look as if it was never moved. The click on
            // the shear card then grabs and releases the ruler in place, which counts as a tap.
            controller.rulerModel.position = default; // as opened: never moved
            TestProgram.click(controller.shearDiagram); // picks the ruler up and lets it go: a tap, the card's
            Assert.False(controller.sectionStresses.shear.isHidden);
            // The page's back button hides it again.
            TestProgram.click(controller.sectionStresses.shear.subviews.OfType<ixsavo.view.components.SimpleNavigationTopToolbar>().Single().back_button); // its back button closes it
            Assert.True(controller.sectionStresses.shear.isHidden);
        }

        [Fact]
        public void TheRulerIsDrawnOverTheCardsWithItsPosition()
        {
            var (screen, _) = openedAtMidSpan();
            var overlay = screen.contentScrollView.subviews.OfType<DesignDiagramsView>().Single();
            var g = new jalrofen.drawing.svg.SvgGraphics(overlay.frame.width, overlay.frame.height);
            overlay.paint(g);
            // The ruler is drawn as a grey vertical line at x = 164 down the full height of the
            // cards, which is the mid-span position for the layout openedAtMidSpan produces.
            Assert.Contains("M164 0L164 1356\" style=\"fill:none;stroke:#b9b9b9;stroke-width:2", g.ToString()); // the line down the cards
            // The ruler's label shows its position, L/2 = 3.00 m.
            Assert.Contains(">3.00 m span<", g.ToString()); // its place
        }

        [Fact]
        public void TheRulerDraggedPastTheEndReadsTheEnd()
        {
            var (screen, controller) = openedAtMidSpan();
            var ruler = controller.diagramsView.rulerView;
            var overlay = screen.contentScrollView.subviews.OfType<DesignDiagramsView>().Single();
            var y = ruler.frame.y + ruler.frame.height / 2;
            overlay.TouchesBegan(new jalrofen.view.touch_args { location = new jalrofen.vectors.Vector(ruler.rulerScreenLocation, y) });
            // Releasing at 1.2 times the ruler's width goes past the beam's end; the reading is
            // clamped to x = L.
            overlay.TouchesMoved(new jalrofen.view.touch_args { location = new jalrofen.vectors.Vector(ruler.frame.width * 1.2, y) });
            overlay.TouchesEnded(new jalrofen.view.touch_args { location = new jalrofen.vectors.Vector(ruler.frame.width * 1.2, y) });
            Assert.Equal(L, controller.calculationController.rulerResults.horizontal.Value.x, 9);
            // At the hinge end the moment is zero, so the card's reading starts with "M = 0 ".
            Assert.StartsWith("M = 0 ", readingOf(controller.momentDiagram));
        }

        [Fact]
        public void AResultsPageOpenedFromItsCardDrawsItsDiagramAndTitle()
        {
            var (screen, controller) = openedAtMidSpan();
            // A touch on the moment card opens its page; after layout the page is painted to SVG.
            controller.momentDiagram.TouchesEnded(new jalrofen.view.touch_args { location = new jalrofen.vectors.Vector(20, 20) });
            AppKit.NSApplication.SharedApplication.KeyWindow.ContentView.LayoutSubtreeIfNeeded();
            var page = controller.sectionStresses.moment;
            var g = new jalrofen.drawing.svg.SvgGraphics(page.frame.width, page.frame.height);
            page.paint(g);
            Assert.Contains(">bending moment<", g.ToString()); // the title
            // The curve's peak, PL/4, is at x = 185, the middle of the 66..304 plot area, and y =
            // 44 is the top of that area.
            Assert.Contains("L185 44\" style", g.ToString()); // the curve up to PL/4 at mid-span, the top of the area (x 66..304)
            // The peak label is 1.50e4 N·m, that is PL/4 = 15000.
            Assert.Contains(">1.50e4 N.m<", g.ToString()); // its label
            // The pointer line runs from the area's top at 44 down to 752 at mid-span.
            Assert.Contains("M185 44L185 752", g.ToString()); // the pointer's line at mid-span
        }

        [Fact]
        public void OpeningAStoredDesignShowsItsResultsOnTheDiagrams()
        {
            TestProgram.start(TestProgram.newHome());
            beamer.view.services.CrossSectionApi.loadSync();
            jalrofen.app.PersistenceService.Default.ModelFileIO.save(simplySupportedWithAMidSpanLoad());
            // The controller is created here and handed to a hand-built activity, instead of going
            // through the home list.
            var screen = new BeamDesignViewController();
            // The design screen as DesignViewActivity shows it when pushed with the controller as its context.
            var activity = new ixsavo.view.design.DesignViewActivity { view = new DesignView(), userContext = jalrofen.app.App.Current.mobileApp.userContext };
            activity.setContext(screen);
            var nativeController = new jalrofen.view.NativeOsxController { portableController = activity, portableView = activity.view };
            activity.createAndSetNativeView(null);
            // A 1200 × 800 frame gives the content and the results panel room to lay out before
            // ViewWillAppear.
            activity.view.frame = new jalrofen.drawing.rectangle(0, 0, 1200, 800);
            activity.create();
            nativeController.ViewWillAppear();
            var content = activity.view.contentScrollView;
            Assert.Contains(content, activity.view.subviews);
            // The results panel shown beside the content is the controller's own sectionStresses.
            Assert.Same(screen.sectionStresses, activity.view.subviews.OfType<ixsavo.view.design.resultspanel.ResultsPanel>().Single());
            Assert.NotNull(screen.momentDiagram);
            Assert.Contains(screen.momentDiagram, content.subviews);
            Assert.True(screen.momentDiagram.frame.width > 0); // the content laid out its cards beside the results panel
            var calculated = new ManualResetEventSlim();
            double reactionA = 0;
            // The handler records A's reaction from the first calculation that completes.
            screen.calculationController.BeamCalculated += r => { reactionA = r.results.reactions.byId()["A"].force; calculated.Set(); };
            screen.openModel("screen", true);
            // The calculation is throttled by 280 ms, so the event has not yet fired right after
            // openModel.
            Assert.False(calculated.IsSet); // the calculation waits for the 280 ms throttle
            Assert.True(calculated.Wait(TestProgram.wait));
            Assert.Equal(P / 2, reactionA, 6);

            var deadline = DateTime.UtcNow + TestProgram.wait;
            // The cards receive results before the result pages; once the deflection page has
            // ranges, the cards are known to be filled.
            while (pageOf(screen.sectionStresses.deflection).ranges.Length == 0 && DateTime.UtcNow < deadline) // the results pages come after the cards
                Thread.Sleep(20);

            // Item1 is the plotted data and Item2 the plot's range. The moment curve spans x up to
            // 6 m and peaks at 15000 N·m.
            var moment = plotOf(screen.momentDiagram).plot.Value.Item1;
            Assert.Equal(L, moment.x.Max.value, 6);
            Assert.Equal(P * L / 4, moment.y.Max.value, 3);
            var card = new jalrofen.drawing.svg.SvgGraphics(400, 200);
            screen.momentDiagram.paint(card); // its curve's fill and labels, zero axis and line (stroke width 1) in visible colours
            // No fill may be fully transparent, and "stroke-width:1\"" must appear exactly twice,
            // because splitting on it yields three parts.
            Assert.True(!card.ToString().Contains("fill-opacity:0") && card.ToString().Split("stroke-width:1\"").Length == 3);
            var shear = plotOf(screen.shearDiagram).plot.Value.Item1;
            // The shear is +5000 N left of the load and -5000 N right of it.
            Assert.Equal(P / 2, shear.y.Max.value, 3);
            Assert.Equal(-P / 2, shear.y.Min.value, 3);
            var deflection = plotOf(screen.deflectionDiagram).plot.Value;
            // The deflection curve's minimum is -0.00225 m. Its range must also reach the L/360
            // line, 0.0167 m below the beam.
            Assert.Equal(-P * L * L * L / (48 * E * I), deflection.Item1.y.Min.value, 9);
            // The deflection limit L/360 below the beam, where it deflects, is taken into the plot's range.
            Assert.Equal(-L / 360, deflection.Item2.ymin.value, 9);

            // Slope and the stresses: each card its own curve, the stresses M/S at the section's fibres and the average shear V/A.
            double theta = P * L * L / (16 * E * I), S = w12x26.getOptionalValue(beamer.model.db.shape_property_key.elastic_section_modulus_xx).Value.value, A = w12x26.Area.value;
            var slope = plotOf(screen.slopeDiagram).plot.Value.Item1;
            Assert.Equal(-theta, slope.y.Min.value, 9);
            Assert.Equal(theta, slope.y.Max.value, 9);
            // Precision 0 compares stresses to the nearest pascal. Top and bottom are the same
            // magnitude with opposite signs.
            Assert.Equal(P * L / 4 / S, plotOf(screen.bottomBendingStressDiagram).plot.Value.Item1.y.Max.value, 0);
            Assert.Equal(-P * L / 4 / S, plotOf(screen.topBendingStressDiagram).plot.Value.Item1.y.Min.value, 0);
            // The average shear stress is V/A with V = 5000 N and the table's area.
            Assert.Equal(P / 2 / A, plotOf(screen.shearStressDiagram).plot.Value.Item1.y.Max.value, 0);
            // The result pages show their diagrams (the slope page's largest value at the left end, -θ).
            Assert.Equal(2, pageOf(screen.sectionStresses.slope).ranges.Length);
            // The slope page's first range starts at the left end with -θ.
            Assert.Equal(-theta, pageOf(screen.sectionStresses.slope).ranges[0].y[0], 9);
            Assert.Equal(2, pageOf(screen.sectionStresses.deflection).ranges.Length);
            Assert.Equal(2, pageOf(screen.sectionStresses.shear).ranges.Length);

            // The ruler dragged from the left end to three quarters of the span over the cards: the reading there, the cards' checks on it, the equations' range.
            var ruler = screen.diagramsView.rulerView;
            // The drag is made at the ruler's mid-height, in the overlay's coordinates.
            var at = ruler.frame.y + ruler.frame.height / 2;
            // The touches go to the diagrams view laid over the cards (the ruler spans it, in its coordinates).
            var overlay = content.subviews.OfType<DesignDiagramsView>().Single();
            // The overlay must share the cards' left edge and cover them from the shear card down
            // to the bottom stress card, for the ruler's drag to map to the span.
            Assert.Equal(screen.momentDiagram.frame.x, overlay.frame.x);
            Assert.True(overlay.frame.y <= screen.shearDiagram.frame.y && overlay.frame.y + overlay.frame.height >= screen.bottomBendingStressDiagram.frame.y + screen.bottomBendingStressDiagram.frame.height);
            Assert.Equal(overlay.frame.height, ruler.frame.height);
            overlay.TouchesBegan(new jalrofen.view.touch_args { location = new jalrofen.vectors.Vector(ruler.rulerScreenLocation, at) });
            // Releasing at three quarters of the ruler's width places it at x = 4.5 m.
            overlay.TouchesMoved(new jalrofen.view.touch_args { location = new jalrofen.vectors.Vector(ruler.frame.x + ruler.frame.width * 3 / 4, at) });
            overlay.TouchesEnded(new jalrofen.view.touch_args { location = new jalrofen.vectors.Vector(ruler.frame.x + ruler.frame.width * 3 / 4, at) });
            // The ruler stays where it was released instead of springing back.
            Assert.Equal(ruler.frame.x + ruler.frame.width * 3 / 4, ruler.rulerScreenLocation, 6); // the ruler stands where it was let go
            var reading = screen.calculationController.rulerResults.horizontal.Value;
            Assert.Equal(3 * L / 4, reading.x, 9);
            // Right of the load, M = (P/2)(L − x) = 5000 × 1.5 = 7500 N·m = PL/8.
            Assert.Equal(P * L / 8, reading.moment, 3);
            Assert.Equal(P * L / 8 / S, reading.bendingStress, 0);
            // At 4.5 m the bending ratio is 7500 / S / fy, below 1. The shear ratio stays
            // (P/2)/A/fv, since the shear is constant on that half.
            Assert.Equal(P * L / 8 / S / fy, badgeOf(screen.bottomBendingStressDiagram).Value, 6); // below 1: the check badge
            Assert.Equal(P / 2 / A / fv, badgeOf(screen.shearStressDiagram).Value, 6);
            // The equations show the second segment, which starts at the load at L/2.
            Assert.Equal(1, screen.equationsSelectedRangeController.currentPage);
            Assert.Equal(L / 2, screen.equationsSelectedRangeController.maybeInterpolatedLeft, 9);

            // The stress pages: the section's stresses over its height at the ruler (M = PL/8, V = -P/2 there), from the section's outline.
            var section = (beamer.crosssection.info.WebFlangeSectionInfo)w12x26;
            // Ix and the extreme fibre distance come from the table section's own outline, not
            // from the design's fixed I.
            var props = beamer.util.CrossSectionHelper.shapeModelFor(w12x26).calculateProperties();
            double Ix = props.total.Ix, c = props.total.extremeFiberDistanceY.Value, d = section.Depth.value, bf = section.FlangeWidth.value, tf = section.FlangeThickness.value, tw = section.WebThickness.value;
            var bending = pageOf(screen.sectionStresses.topBendingStressPage).ranges[0];
            // At 7500 N·m the top fibre (largest x) is in compression at −Mc/I and the bottom
            // fibre at +Mc/I.
            Assert.Equal(-P * L / 8 * c / Ix, bending.y[Array.IndexOf(bending.x, bending.x.Max())], 0); // the top fibre in compression, M·c/I
            Assert.Equal(P * L / 8 * c / Ix, bending.y[Array.IndexOf(bending.x, bending.x.Min())], 0);
            // Each point follows −M·x/Ix, so the stress is linear and zero at the neutral axis,
            // where x = 0.
            Assert.All(bending.x.Zip(bending.y), p => Assert.Equal(-P * L / 8 * p.First / Ix, p.Second, 0)); // linear, zero at the neutral axis
            Assert.Equal(2, pageOf(screen.sectionStresses.bottomBendingStressPage).ranges.Length);
            // The shear stress V·Q/(I·t), largest at the neutral axis in the web, none at the fibres.
            var shearStress = pageOf(screen.sectionStresses.shearStressPage).ranges[0];
            // Q at the neutral axis is one flange at arm (d − tf)/2 plus the half-web between the
            // flange and the axis. τ = V·Q/(I·tw) is checked to within 1%.
            double Q = bf * tf * (d - tf) / 2 + tw * (d / 2 - tf) * (d / 2 - tf) / 2;
            Assert.Equal(P / 2 * Q / (Ix * tw), shearStress.y.Max(Math.Abs), P / 2 * Q / (Ix * tw) * 0.01);
            // The shear stress is zero at the top fibre.
            Assert.Equal(0, shearStress.y[Array.IndexOf(shearStress.x, shearStress.x.Max())]);
        }
    }
}
