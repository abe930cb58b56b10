/*
 * Walks the design screen's section and material cards through their libraries. Each test stores
 * one simply supported 6 m design with 10 kN at mid-span, restarts the program, opens the design
 * from the home screen, then picks from a library. The model is checked, and so is the calculation
 * the pick causes, against PL³/48EI with the new values. nextCalculation wraps each edit so the
 * result returned is the one that edit triggered. Later tests leave a library and check what the
 * design screen or a reopened library keeps.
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
using ixsavo.view.design.controller;
using ixsavo.view.design.editor;
using jalrofen.app;
using jalrofen.numerics;
using jalrofen.view;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>The design screen's section, material and limits cards, from the start: home, edit, design screen, card, library, pick.</summary>
    public class LibraryJobsTests
    {
        /// <summary>
        /// The expected deflections below are worked from these, in metres and newtons.
        /// </summary>
        const double L = 6, P = 10000;

        static value_with_units m(double v) => new value_with_units(v, LengthUnits.Meter.key);

        static CustomNavigationController navigation => (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;

        static IPortableView shown => ((INativeView)navigation.currentChild.View).portableView;

        /// <summary>Starts the program with one stored design (simply supported, a load at mid-span) and opens it from its card's menu.</summary>
        static (DesignView screen, BeamDesignViewController controller) openedDesign()
        {
            // Started once on the fresh home before saving, then again so the home screen lists
            // the saved design.
            var home = TestProgram.newHome();
            TestProgram.start(home);
            var d = new BeamAnalysisFile {
                modelId = "beam", title = "Beam", beamLength = m(L),
                material = new material_model { elasticModulus = new value_with_units(200e9, PressureUnits.Pa.key) },
                crossSection = new geometry_model { momentOfInertia = new value_with_units(1e-4, InertiaUnits.Meter.key), area = new value_with_units(5e-3, AreaUnits.Meter.key) },
                limits = new limits_model { deflectionLimitDenominator = 360 },
                pointLoads = new HashSet<LoadModel>(), distributedLoads = new HashSet<LoadModelEx>(), supports = new HashSet<ConstraintModel>(),
            };
            d.supports.Add(new ConstraintModel { id = "A", type = "simple_support", position = m(0) });
            d.supports.Add(new ConstraintModel { id = "B", type = "hinge_support", position = m(L) });
            d.pointLoads.Add(new LoadModel { id = "P", type = LoadType.Force, position = m(L / 2), magnitude = new value_with_units(-P, ForceUnits.Newton.key) });
            PersistenceService.Default.ModelFileIO.save(d);
            TestProgram.start(home);
            var homeScreen = Assert.IsType<ixsavo.view.home.DesignListView>(shown);
            // Opens the editor through the home screen's method rather than the card menu.
            homeScreen.openEditViewForModel("beam");
            var screen = Assert.IsType<DesignView>(shown);
            // The controller is read from the screen's private field by reflection.
            var controller = (BeamDesignViewController)typeof(DesignView).GetField("_appController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
            return (screen, controller);
        }

        /// <summary>The next calculation of the design on screen (its mid-span deflection and the deflection limit ratio), once the edit went through.</summary>
        static ixsavo.model.calculation.SHBeamCalculationResult nextCalculation(BeamDesignViewController controller, Action edit) => TestProgram.calculationAfter(controller.calculationController, edit);

        /// <summary>
        /// The summary's minimum deflection, which for this downward mid-span load is the mid-span
        /// value; a summary without a value throws here.
        /// </summary>
        static double midSpanDeflection(ixsavo.model.calculation.SHBeamCalculationResult r) => r.results.summary.Value.minDeflection.value;

        [Fact]
        public void APickInTheSectionLibraryIsTheDesignsSection()
        {
            var (screen, controller) = openedDesign();
            var card = screen.contentScrollView.subviews.OfType<ixsavo.view.design.geometrycard.GeometryCardView>().Single();
            card.subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
            var library = Assert.IsType<ixsavo.view.geometrylibrary.SelectCrossSectionPanel>(shown);
            var list = library.subviews.OfType<ixsavo.view.crosssections.library.GeometryListView>().Single();
            // The list keeps its cells in a private dictionary keyed by section record, so a row
            // is picked by designation without scrolling.
            var cells = (System.Collections.IDictionary)typeof(ixsavo.view.crosssections.library.GeometryListView).GetField("cells", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);
            var w12 = cells.Keys.Cast<beamer.crosssection.info.ShapeInfo>().Single(x => x.designationFPS == "W12X26");
            // The cell is triggered inside nextCalculation, so r is the calculation the pick
            // causes.
            var r = nextCalculation(controller, () => ((PortableCellView)cells[w12]).trigger());
            var section = controller.beamModel.crossSection;
            // A relative error under 0.1% is allowed between the stored values and the record's.
            Assert.True(Math.Abs(section.momentOfInertia.value - w12.Ix.value) / w12.Ix.value < 1e-3);
            Assert.True(Math.Abs(section.area.value - w12.Area.value) / w12.Area.value < 1e-3);
            // The expectation uses the inertia the design now holds, so it checks that the
            // calculation used the picked section.
            Assert.Equal(-P * L * L * L / (48 * 200e9 * section.momentOfInertia.value), midSpanDeflection(r), 9);
            // Drains queued main-thread work so the card's label shows the pick before it is read.
            Foundation.MainThreadQueue.Drain();
            Assert.Equal("W12X26", ((AppKit.NSView)card.subviews.OfType<PortableLabelView>().First().nativeView).Subviews.OfType<AppKit.NSTextField>().Single().StringValue); // the card names it

            // Back on the design screen, an inertia of its own typed on the card (the numpad writes it) replaces the section's.
            var inertia = card.subviews.OfType<ixsavo.view.design.numpad.ValueWithUnitsInputView>().First();
            // The touch starts the inertia input's session before the value is written through its
            // adapter.
            inertia.TouchesEnded(new touch_args { location = new jalrofen.vectors.Vector(10, 10) });
            r = nextCalculation(controller, () => inertia.adapter.writeToModel(2e-4, InertiaUnits.Meter.key));
            Assert.Equal(2e-4, controller.beamModel.crossSection.momentOfInertia.value, 12);
            // 10000·216 / (48·200e9·2e-4) = 1.125e-3 m, downward.
            Assert.Equal(-P * L * L * L / (48 * 200e9 * 2e-4), midSpanDeflection(r), 9);
        }

        [Fact]
        public void AMaterialPickedInTheLibraryGivesTheDesignItsStiffness()
        {
            var (screen, controller) = openedDesign();
            var r = pickMaterial(screen, controller, "aluminum 6061");
            // The design keeps a reference to the library record besides the values taken from it.
            Assert.Equal("wrought-aluminum-6061-t6", controller.beamModel.material.reference.Value.id);
            Assert.Equal(68.9e9, controller.beamModel.material.elasticModulus.value, 1);
            // 2.16e6 / (48·68.9e9·1e-4) ≈ 6.53e-3 m, with the aluminium's E in place of 200e9.
            Assert.Equal(-P * L * L * L / (48 * 68.9e9 * 1e-4), midSpanDeflection(r), 9);
        }

        /// <summary>The material card's library button, the words typed in its search field, the one row found picked: the calculation that follows.</summary>
        static ixsavo.model.calculation.SHBeamCalculationResult pickMaterial(DesignView screen, BeamDesignViewController controller, string words)
        {
            var card = screen.contentScrollView.subviews.OfType<ixsavo.view.design.materialcard.MaterialCardView>().Single();
            card.subviews.OfType<RoundButtonUIViewEx>().First().trigger();
            var library = Assert.IsType<ixsavo.view.materiallibrary.MaterialActivityView>(shown);
            // The layout pass gives the search field its frame, which the next line checks has a
            // height.
            NSApplication.SharedApplication.KeyWindow.ContentView.LayoutSubtreeIfNeeded(); // the window's layout pass
            Assert.True(library.materialLibraryPanel.searchBar.frame.height > 0); // the search field is there to type in
            var search = (NativeOsxSearchBar)library.materialLibraryPanel.searchBar.nativeView;
            search.StringValue = words;
            // The text is set and then onValueChanging called, the path typing takes.
            search.onValueChanging();
            var rows = library.materialLibraryPanel.subviews.OfType<ixsavo.view.materiallibrary.MaterialListView>().Single().nativeView;
            // Waits up to TestProgram.wait for the list to narrow to two rows.
            var deadline = DateTime.UtcNow + TestProgram.wait;
            while (rows.subviews.Length != 2 && DateTime.UtcNow < deadline) // its section's header and its row
            {
                Thread.Sleep(20);
                Foundation.MainThreadQueue.Drain(); // the search runs on the main thread, after its throttle
            }
            // The last row is the material itself, after its section header.
            return nextCalculation(controller, () => ((PortableCellView)rows.subviews.Last().portableView).trigger());
        }

        [Fact]
        public void AMaterialPickedWhileItsStiffnessIsOnTheNumpadStaysAfterTheDensityIsClicked()
        {
            var (screen, controller) = openedDesign();
            var card = screen.contentScrollView.subviews.OfType<ixsavo.view.design.materialcard.MaterialCardView>().Single();
            ixsavo.view.design.numpad.ValueWithUnitsInputView input(string name) => (ixsavo.view.design.numpad.ValueWithUnitsInputView)card.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(card);
            // Clicking E opens the numpad on it, so the pick happens while E's session is open.
            TestProgram.click(input("elasticModulusInput")); // the numpad opens on E
            pickMaterial(screen, controller, "S355 10025");
            TestProgram.click(((PortableGroupView)shown).subviews.OfType<ixsavo.view.components.SimpleNavigationTopToolbar>().Single().back_button); // back to the design
            // Clicking density ends E's open session, and E must still hold the picked steel's
            // 210e9 Pa afterwards.
            TestProgram.click(input("densityInput"));
            Assert.Equal(210e9, controller.beamModel.material.elasticModulus.value, 1);
        }

        [Fact]
        public void TheMaterialLibraryOpenedAgainAfterAPickMarksThePickAndScrollsToItsRow()
        {
            var (screen, controller) = openedDesign();
            // "fir" must match a single record, the Douglas fir the next assertions expect.
            pickMaterial(screen, controller, "fir");
            TestProgram.click(((PortableGroupView)shown).subviews.OfType<ixsavo.view.components.SimpleNavigationTopToolbar>().Single().back_button);
            TestProgram.click(screen.contentScrollView.subviews.OfType<ixsavo.view.design.materialcard.MaterialCardView>().Single().subviews.OfType<RoundButtonUIViewEx>().First());
            var list = ((ixsavo.view.materiallibrary.MaterialActivityView)shown).materialLibraryPanel.subviews.OfType<ixsavo.view.materiallibrary.MaterialListView>().Single();
            // Laid out first so the list's scroll position and row frames are settled.
            NSApplication.SharedApplication.KeyWindow.ContentView.LayoutSubtreeIfNeeded();
            Assert.Equal("wood-douglas-fir", list.selectedItem?.id);
            var row = list.subviews.OfType<PortableCellView>().Single(c => c.isselected);
            double top = ((NSScrollView)list.nativeView).ContentView.Bounds.Y;
            // The row's top lies between the visible top and the lowest place a whole row fits, so
            // the row is fully in view.
            Assert.InRange(row.frame.Y, top, top + list.frame.Height - row.frame.Height); // among the rows in sight
        }

        [Fact]
        public void TheSectionLibraryShowsThePickUntilItsCloseButtonReturnsToTheDesign()
        {
            var (screen, controller) = openedDesign();
            screen.contentScrollView.subviews.OfType<ixsavo.view.design.geometrycard.GeometryCardView>().Single().subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
            var library = Assert.IsType<ixsavo.view.geometrylibrary.SelectCrossSectionPanel>(shown);
            var list = library.subviews.OfType<ixsavo.view.crosssections.library.GeometryListView>().Single();
            var cells = (System.Collections.IDictionary)typeof(ixsavo.view.crosssections.library.GeometryListView).GetField("cells", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);
            var w12 = cells.Keys.Cast<beamer.crosssection.info.ShapeInfo>().Single(x => x.designationFPS == "W12X26");
            nextCalculation(controller, () => ((PortableCellView)cells[w12]).trigger());
            // Picking a section leaves the library on screen, its summary showing the pick.
            Assert.Same(library, shown);
            Assert.Equal("W12X26", library.shapeSummaryView.latestModel.designationFPS);
            library.shapeSummaryView.closeButton.trigger();
            // The close button returns to the same design screen object.
            Assert.Same(screen, shown);
        }
    }
}
