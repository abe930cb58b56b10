/*
 * Drives the home screen through the running application and checks what it lists, paints, stores
 * and navigates to. Each test begins from TestProgram.newHome, finds the screen through the key
 * window's navigation controller, then uses clicks, triggers and menu actions on cards and toolbar
 * buttons. Saved designs are seeded through PersistenceService.Default, and the program is started
 * again so the list reloads them from storage. Tests that reach the editor read its
 * BeamDesignViewController from the private _appController field by reflection. All of this state
 * lives in the store and the window, so the order of starts, saves and clicks inside each test
 * matters.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AppKit;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.osx.view;
using ixsavo.view.design;
using ixsavo.view.design.controller;
using ixsavo.view.design.editor;
using ixsavo.view.components;
using ixsavo.view.home;
using jalrofen.app;
using jalrofen.numerics;
using jalrofen.view;
using jalrofen.vectors;
using jalrofen.nativeEvent;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>The home screen's jobs, from the program's start, through its own cards and menus.</summary>
    public class HomeTests
    {
        /// <summary>
        /// Assert.IsType fails the test unless the navigation controller's current child is a
        /// NativeOsxController wrapping a DesignListView. Callers therefore use this both to fetch
        /// the screen and to prove the home screen is the one showing.
        /// </summary>
        static DesignListView homeScreen()
        {
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            var controller = Assert.IsType<NativeOsxController>(navigation.currentChild);
            return Assert.IsType<DesignListView>(((INativeView)controller.View).portableView);
        }

        /// <summary>
        /// The new-design cards in their on-screen order. Tests index them, with 0 as the blank
        /// "Create New..." card.
        /// </summary>
        static CardView[] newCards(DesignListView home) => home.createNewModelView.subviews.OfType<CardView>().ToArray();

        /// <summary>
        /// Collects the StringValue of every NSTextField in the tree, depth first: the view's own
        /// fields, then each subview's recursively. Nested titles and captions are included.
        /// </summary>
        static IEnumerable<string> texts(NSView view) => view.Subviews.OfType<NSTextField>().Select(t => t.StringValue).Concat(view.Subviews.SelectMany(texts));

        /// <summary>
        /// Starts once so the store is in place, then saves one 4 m beam per title with simple
        /// supports at 0 and 4 m. Its modelId is the lower-cased title, so "Second" becomes
        /// "second". It then starts again so the list is rebuilt from storage, and returns the home
        /// object for later restarts.
        /// </summary>
        static string homeWithDesigns(params string[] titles)
        {
            var home = TestProgram.newHome();
            TestProgram.start(home);
            foreach (var title in titles)
                PersistenceService.Default.ModelFileIO.save(new BeamAnalysisFile { modelId = title.ToLower(), title = title,
                    beamLength = new value_with_units(4, LengthUnits.Meter.key), supports = new HashSet<ConstraintModel> { new ConstraintModel { id = "A", type = "simple_support", position = new value_with_units(0, LengthUnits.Meter.key) },
                        new ConstraintModel { id = "B", type = "simple_support", position = new value_with_units(4, LengthUnits.Meter.key) } } });
            PersistenceService.Default.listAllKeysSortedByTime(default, "design");
            TestProgram.start(home);
            return home;
        }

        /// <summary>
        /// Picks the card subview at the same index as id in cardListView.items, so the subviews
        /// and items must share one order. It triggers the card's first round button, the ellipsis,
        /// and returns the menu that trigger leaves on the button's native view.
        /// </summary>
        static NSMenu ellipsisMenu(DesignListView screen, string id)
        {
            var card = screen.cardListView.subviews.OfType<DesignCardCellView>().ElementAt(System.Array.IndexOf(screen.cardListView.items, id));
            var ellipsis = card.subviews.OfType<RoundButtonUIViewEx>().First();
            ellipsis.trigger();
            return ((NSView)ellipsis.nativeView).Menu;
        }

        [Fact]
        public void StartShowsTheHomeScreenWithTheSavedDesignsNewestFirst()
        {
            TestProgram.start(TestProgram.newHome());
            var screen = homeScreen();
            Assert.Single(screen.subviews.OfType<HomeTopToolbar>());
            // An empty store still shows five new-design cards and no saved ones.
            Assert.Equal(5, newCards(screen).Length);
            Assert.Empty(screen.cardListView.items);

            homeWithDesigns("First", "Second");
            screen = homeScreen();
            // "Second" is saved after "First" and so comes first in the newest-first list.
            Assert.Equal(new[] { "second", "first" }, screen.cardListView.items);
            var card = screen.cardListView.subviews.OfType<DesignCardCellView>().First();
            Assert.Contains("Second", texts((NSView)card.nativeView));
            // The caption ends in mass with a " t" unit, as the volume-and-mass test shows in
            // full.
            Assert.Contains(texts((NSView)card.nativeView), t => t.EndsWith(" t"));
        }

        [Fact]
        public void TheNewDesignCardsShowOnTheirGreyAndNoPreviewShowsWhileNoDesignIsSelected()
        {
            TestProgram.start(TestProgram.newHome());
            var screen = homeScreen();
            foreach (var card in newCards(screen))
                Assert.Equal(card.NormalStyle.BackgroundColor, card.backgroundColor); // dark grey under the white title and plus
            // The preview stays hidden until a saved card is selected.
            Assert.True(screen.subviews.OfType<ReadOnlyDesignView>().Single().isHidden);
        }

        [Fact]
        public void EachNewDesignCardSavesListsAndRemembersItsDesign()
        {
            var home = TestProgram.newHome();
            TestProgram.start(home);
            var screen = homeScreen();
            var kinds = new List<string>();
            foreach (var card in newCards(screen))
            {
                // Every card saves its design under the same id "recentModel", so the list holds
                // one entry instead of growing. BeamModels[0] then gives the type of the model
                // just created.
                card.trigger();
                Assert.Equal(new[] { "recentModel" }, screen.cardListView.items);
                kinds.Add(new user_context().BeamModels[0].GetType().Name);
            }
            // Card order maps to model type: blank, U-channel, I-beam, T-beam, circular.
            Assert.Equal(new[] { "BeamAnalysisFile", "UShape", "IShape", "TBeam", "CircularBeam" }, kinds);

            // After a restart the saved design is still listed, and the new-design row shows six
            // cards where it first showed five.
            TestProgram.start(home);
            Assert.Equal(new[] { "recentModel" }, homeScreen().cardListView.items);
            Assert.Equal(6, newCards(homeScreen()).Length);
        }

        [Fact]
        public void EachNewDesignCardOpensADesignToEditWithItsTemplatesSectionAndMaterial()
        {
            // hints[i] is the crossSection.renderHint expected from card i. It is null for the
            // blank card, which then skips the material and stiffness checks.
            var hints = new[] { null, "c_channel", "i_beam", "t_beam", "round_pipe" };
            for (int i = 0; i < hints.Length; i++)
            {
                TestProgram.start(TestProgram.newHome());
                var card = newCards(homeScreen())[i];
                Assert.Equal(new[] { "Create New...", "U-channel", "I-beam", "T-beam", "Circular" }[i], card.text);
                if (i < 4) TestProgram.click(card); // at its centre in the window
                else card.trigger(); // the fifth stands past the window's edge, scrolled to
                var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
                var editor = Assert.IsType<DesignView>(((INativeView)navigation.currentChild.View).portableView);
                // The controller is private to DesignView, so it is read by reflection.
                var controller = (BeamDesignViewController)typeof(DesignView).GetField("_appController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);
                var results = new List<ixsavo.model.calculation.SHBeamCalculationResult>();
                // Results are added under a lock, and the final read takes the same lock.
                controller.calculationController.BeamCalculated += r => { lock (results) results.Add(r); };
                var beam = editor.contentScrollView.subviews.OfType<DesignBeamView>().Single();
                // The beam is painted over its whole frame before and after its round button is
                // triggered. The taps below then meet the load buttons where they are laid out
                // after that trigger.
                NativeEventCoordinator.shouldDrawRectangle(beam, new jalrofen.drawing.rectangle(0, 0, beam.frame.width, beam.frame.height));
                beam.subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
                NativeEventCoordinator.shouldDrawRectangle(beam, new jalrofen.drawing.rectangle(0, 0, beam.frame.width, beam.frame.height));
                // Each simple-support and force button gets a touch begin and end at its midpoint
                // with zero velocity. ToArray snapshots the buttons before the taps, and exactly
                // one support and one point load must result.
                foreach (var button in beam.controller.view.addLoadButtons.Buttons.Where(b => b is ixsavo.view.beam.buttons.SimpleButton || b is ixsavo.view.beam.buttons.ForceButton).ToArray())
                {
                    var at = new touch_args { location = (Vector)button.frame.Midpoint(), velocity = Vector.Zero };
                    beam.TouchesBegan(at);
                    beam.TouchesEnded(at);
                }
                Assert.Single(controller.beamModel.supports);
                Assert.Single(controller.beamModel.pointLoads);
                var design = (BeamAnalysisFile)controller.model.design;
                Assert.Equal(hints[i], design.crossSection?.renderHint);
                if (hints[i] == null) continue;
                Assert.Equal("us-astm-a36-a36", design.material.reference?.id);
                var EI = design.material.elasticModulus.value * design.crossSection.momentOfInertia.value;
                Assert.True(EI > 0);
                // Polls in 20 ms sleeps until a calculation result arrives or TestProgram.wait
                // runs out. The last result's input EI must then match to 6 decimal places.
                for (var deadline = System.DateTime.UtcNow + TestProgram.wait; System.DateTime.UtcNow < deadline && results.Count == 0;) System.Threading.Thread.Sleep(20);
                lock (results) Assert.Equal(EI, results.Last().results.input.EI, 6);
            }
        }

        [Fact]
        public void ASavedDesignsCardPaintsItsBeam()
        {
            homeWithDesigns("Only");
            var card = homeScreen().cardListView.subviews.OfType<DesignCardCellView>().Single();
            var svg = new jalrofen.drawing.svg.SvgGraphics(400, 300);
            card.subviews.OfType<APortableView>().First(v => !(v is RoundButtonUIViewEx)).paint(svg);
            // The beam length is labelled with two decimals and its unit.
            Assert.Contains(">4.00 m<", svg.ToString());
            // The beam across the sketch's middle (308 by 180), 50 px in from each side, a simple support's icon at each end, within the sketch.
            Assert.Contains("M0 -7.5H208V7.5H0Z\" style=\"fill:#d2d2d2\" transform=\"matrix(1 0 0 1 50 90)", svg.ToString());
            Assert.Contains("M60.5 90.225L63.5 90.225", svg.ToString());
            // The right support's mark sits past the beam's right end at 258 (50 plus 208) and is
            // moved 8 px left by its transform.
            Assert.Contains("M271.5 97.425L274.5 97.425\" style=\"fill:none;stroke:#000000;stroke-width:1\" transform=\"matrix(1 0 0 1 -8 0)", svg.ToString());
            Assert.Contains("M50 90L258 90\"", svg.ToString()); // the origin line, from the beam's left end to its right end
        }

        [Fact]
        public void ASavedDesignsCardCaptionsItsVolumeAndMass()
        {
            var home = TestProgram.newHome();
            TestProgram.start(home);
            PersistenceService.Default.ModelFileIO.save(new BeamAnalysisFile { modelId = "lintel", title = "Lintel", beamLength = new value_with_units(10, LengthUnits.Meter.key),
                crossSection = new geometry_model { area = new value_with_units(0.01, AreaUnits.Meter.key) } });
            TestProgram.start(home);
            // 0.8 t from 0.1 m3 works out to 8 t per cubic metre. The caption separates volume and
            // mass with two spaces.
            Assert.Contains("0.1 m3  0.8 t", texts((NSView)homeScreen().cardListView.subviews.OfType<DesignCardCellView>().Single().nativeView)); // 10 m by 0.01 m2 of steel
        }

        [Fact]
        public void TheSelectedDesignsPreviewPaintsItsDiagramCardUnderItsPlot()
        {
            var home = TestProgram.newHome();
            TestProgram.start(home);
            value_with_units m(double v) => new value_with_units(v, LengthUnits.Meter.key);
            // A 6 m simply supported beam with 10 kN downward at midspan has 5 kN reactions, so
            // the shear left of the load is 5.00e3 N.
            PersistenceService.Default.ModelFileIO.save(new BeamAnalysisFile { modelId = "beam", title = "Beam", beamLength = m(6),
                material = new material_model { elasticModulus = new value_with_units(200e9, PressureUnits.Pa.key) },
                crossSection = new geometry_model { momentOfInertia = new value_with_units(1e-4, InertiaUnits.Meter.key) },
                supports = new HashSet<ConstraintModel> { new ConstraintModel { id = "A", type = "simple_support", position = m(0) }, new ConstraintModel { id = "B", type = "simple_support", position = m(6) } },
                pointLoads = new HashSet<LoadModel> { new LoadModel { id = "P", type = LoadType.Force, position = m(3), magnitude = new value_with_units(-10000, ForceUnits.Newton.key) } } });
            TestProgram.start(home);
            var screen = homeScreen();
            TestProgram.click(screen.cardListView.subviews.OfType<DesignCardCellView>().Single());
            var shear = screen.subviews.OfType<ReadOnlyDesignView>().Single().contentScrollView.subviews.OfType<ShearDiagramView>().Single();
            string painted() { var g = new jalrofen.drawing.svg.SvgGraphics(shear.frame.width, shear.frame.height); shear.paint(g); return g.ToString(); }
            // The calculation finishes some time after the click, so the diagram is repainted
            // every 20 ms until the 5.00e3 N label shows or the wait ends.
            for (var deadline = System.DateTime.UtcNow + TestProgram.wait; !painted().Contains(">V = 5.00e3 N<") && System.DateTime.UtcNow < deadline;) System.Threading.Thread.Sleep(20);
            var svg = painted();
            var card = System.Text.RegularExpressions.Regex.Match(svg, "<path d=\"M[\\d.]+ 0H[\\d.]+A"); // the card's rounded fill (its badges are circles)
            // A lower index in the SVG means the card's fill is painted before the plot path and
            // so lies beneath it.
            Assert.True(card.Success && card.Index < svg.IndexOf("<path d=\"M0 118L0 56")); // under the plot: P/2 from the left support to the load
        }

        [Fact]
        public void AClickOnASavedCardSelectsItAndADoubleClickOpensIt()
        {
            homeWithDesigns("First", "Second");
            var screen = homeScreen();
            DesignCardCellView card(string id) => screen.cardListView.subviews.OfType<DesignCardCellView>().ElementAt(System.Array.IndexOf(screen.cardListView.items, id));
            // A single click selects the card and leaves the same home screen in place.
            TestProgram.click(card("second")); // on its sketch, the list's first card
            Assert.Same(screen, homeScreen());
            Assert.Equal(new[] { "second" }, screen.cardListView.selectedIds);
            // A double click swaps the navigation's child to the editor, loaded with that card's
            // design.
            TestProgram.click(card("second"), 2);
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            var editor = Assert.IsType<DesignView>(((INativeView)navigation.currentChild.View).portableView);
            var controller = (BeamDesignViewController)typeof(DesignView).GetField("_appController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);
            Assert.Equal("second", controller.model.design.modelId);
        }

        [Fact]
        public void AClickOnASavedCardsSketchOrTextSelectsItAndOnItsEllipsisOpensItsMenu()
        {
            // The three cards list newest first: third, second, first.
            homeWithDesigns("First", "Second", "Third");
            var screen = homeScreen();
            DesignCardCellView card(int i) => screen.cardListView.subviews.OfType<DesignCardCellView>().ElementAt(i);
            Assert.Equal(DesignCardCellView.minHeight, card(0).frame.height); // not a 44 px row
            // Forces layout so the native label frames are current before they are read.
            NSApplication.SharedApplication.KeyWindow.ContentView.LayoutSubtreeIfNeeded();
            var texts = ((NSView)card(0).nativeView).Subviews.OfType<NativeOsxLabel>().ToArray(); // its title and caption, below its sketch
            // Every label's top is at or below the sketch's bottom, and its bottom is within the
            // card's height.
            Assert.All(texts, t => Assert.True(t.Frame.Y >= card(0).subviews[0].frame.bottom && t.Frame.Bottom <= card(0).frame.height));
            // Turns a point local to the view into a window point. o is the window origin
            // expressed in the view's coordinates, so subtracting it adds the view's offset.
            void clickAt(IPortableView view, double x, double y) { var o = ((NSView)view.nativeView).ConvertPointFromView(new CoreGraphics.CGPoint(0, 0), null); TestProgram.click(new CoreGraphics.CGPoint(x - o.X, y - o.Y)); }
            // Selecting the second card first means the click that follows must move the selection
            // to "third", not leave it there.
            card(1).trigger();
            TestProgram.click(card(0)); // on its sketch
            Assert.Equal(new[] { "third" }, screen.cardListView.selectedIds);
            card(1).trigger();
            // 80% down the card lands on its text below the sketch.
            clickAt(card(0), 10, card(0).frame.height * 0.8); // on its text, below the sketch
            Assert.Equal(new[] { "third" }, screen.cardListView.selectedIds);
            var ellipsis = card(0).subviews.OfType<RoundButtonUIViewEx>().Single();
            TestProgram.click(ellipsis);
            // Menu items are edit, delete, copy, matching indices 0, 1 and 2 used by
            // PerformActionForItem.
            Assert.Equal(new[] { "edit", "delete", "copy" }, ((NSView)ellipsis.nativeView).Menu.Items.Select(i => i.Title));
        }

        [Fact]
        public void EditOnACardOpensItsDesignInTheEditor()
        {
            homeWithDesigns("Only");
            // Item 0 is edit.
            ellipsisMenu(homeScreen(), "only").PerformActionForItem(0);
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            var editor = Assert.IsType<DesignView>(((INativeView)navigation.currentChild.View).portableView);
            var controller = (BeamDesignViewController)typeof(DesignView).GetField("_appController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);
            Assert.Equal("only", controller.model.design.modelId);
        }

        [Fact]
        public void BackOnTheDesignScreenReturnsHomeShowingTheEditedDesign()
        {
            homeWithDesigns("Only");
            ellipsisMenu(homeScreen(), "only").PerformActionForItem(0);
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            var editor = Assert.IsType<DesignView>(((INativeView)navigation.currentChild.View).portableView);
            // Renames the design through its annotations text box, then leaves the editor with the
            // toolbar's back button. The rebuilt card must show the new title.
            editor.contentScrollView.subviews.OfType<AnnotationsView>().Single().subviews.OfType<PortableTextBox>().Single().emitValueChanged("Renamed");
            editor.contentScrollView.subviews.OfType<DesignViewTopToolbar>().Single().back_button.trigger();
            var card = homeScreen().cardListView.subviews.OfType<DesignCardCellView>().Single();
            Assert.Contains("Renamed", texts((NSView)card.nativeView));
        }

        [Fact]
        public void AClickAtEachToolbarButtonsCentreDoesItsJob()
        {
            var home = homeWithDesigns("Only");
            // Selects the only design before each toolbar click, then clicks the button at index
            // i. Index 1 opens the editor, 2 shares a link, 3 exports a PDF, 4 opens settings and
            // 5 opens help.
            object click(int i)
            {
                homeScreen().cardListView.subviews.OfType<DesignCardCellView>().Single().trigger();
                var button = homeScreen().subviews.OfType<HomeTopToolbar>().Single().subviews[i];
                TestProgram.click(button);
                return button;
            }
            object shown() => ((INativeView)((CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController).currentChild.View).portableView;
            var printed = new System.IO.StringWriter();
            var console = System.Console.Out;
            // Console output is redirected to capture the line the URL open prints. The finally
            // block restores it even if the click throws.
            System.Console.SetOut(printed);
            try { click(5); }
            finally { System.Console.SetOut(console); }
            Assert.Contains("NSWorkspace.OpenUrl: https://next-app.example/help", printed.ToString());
            Assert.False(((ExportLinkButton)click(2)).CopyLinkButton.isHidden);
            var pdf = (ExportPdfButton)click(3);
            using (new ExportTests()) // the PDF service's stand-in
            {
                TestProgram.click(pdf.SavePdfInAppButton);
                // The PDF is written by a task. Draining the main-thread queue afterwards runs the
                // work it queued before savedFile is read.
                Assert.True(pdf.pdfTask.Wait(TestProgram.wait));
                Foundation.MainThreadQueue.Drain();
                Assert.StartsWith("%PDF", System.IO.File.ReadAllText(pdf.savedFile));
            }
            click(1);
            Assert.IsType<DesignView>(shown());
            // The editor opened by button 1 is left by starting again, so the settings button is
            // clicked from home.
            TestProgram.start(home);
            click(4);
            Assert.IsType<ixsavo.view.settings.ApplicationSettingsView>(shown());
        }

        [Fact]
        public void TheEllipsisMenuCopiesAndDeletesAfterConfirmation()
        {
            var home = homeWithDesigns("Only");
            var screen = homeScreen();
            Assert.Equal(new[] { "edit", "delete", "copy" }, ellipsisMenu(screen, "only").Items.Select(i => i.Title));

            // Copy adds a second entry with a new id and keeps the original. The copy is stored at
            // revision "1".
            ellipsisMenu(screen, "only").PerformActionForItem(2);
            Assert.Equal(2, screen.cardListView.items.Length);
            Assert.Contains("only", screen.cardListView.items);
            var copy = screen.cardListView.items.Single(id => id != "only");
            Assert.Equal("1", ((BeamAnalysisFile)PersistenceService.Default.ModelFileIO.get(copy).option).revision); // stored once

            // With the alert answering its first button, delete leaves both designs listed.
            NSAlert.NextResponse = (nint)(long)NSAlertButtonReturn.First;
            ellipsisMenu(screen, copy).PerformActionForItem(1);
            Assert.Equal(2, screen.cardListView.items.Length);

            // The second button confirms the delete: the copy leaves the list and the store.
            NSAlert.NextResponse = (nint)(long)NSAlertButtonReturn.Second;
            ellipsisMenu(screen, copy).PerformActionForItem(1);
            // Resets the next alert answer to the first button so a later alert does not confirm
            // by itself.
            NSAlert.NextResponse = (nint)(long)NSAlertButtonReturn.First;
            Assert.Equal(new[] { "only" }, screen.cardListView.items);
            Assert.False(PersistenceService.Default.ModelFileIO.get(copy).hasOption);

            // A restart shows the deletion was kept in storage.
            TestProgram.start(home);
            Assert.Equal(new[] { "only" }, homeScreen().cardListView.items);
        }
    }
}
