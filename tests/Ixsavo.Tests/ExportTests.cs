using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using AppKit;
using Foundation;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.osx.view;
using ixsavo.standins;
using ixsavo.view.components;
using ixsavo.view.home;
using jalrofen.app;
using jalrofen.numerics;
using jalrofen.view;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>The home and design toolbars' export buttons: a share link and a PDF of the design, made by their services (stand-ins here).</summary>
    public class ExportTests : IDisposable
    {
        readonly StandInServices services;

        /// <summary>
        /// Runs before each test, so the endpoints are set before any test starts the app.
        /// </summary>
        public ExportTests()
        {
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            int free = ((IPEndPoint)port.LocalEndpoint).Port;
            port.Stop();
            services = StandInServices.start(free);
            // The app under test reads its share and PDF endpoints from these variables.
            Environment.SetEnvironmentVariable("IXSAVO_WEBAPP_ENDPOINT", services.shareEndpoint);
            Environment.SetEnvironmentVariable("IXSAVO_PDF_ENDPOINT", services.pdfEndpoint);
        }

        /// <summary>
        /// Undoes the constructor's process-wide settings so a later test starts from a clean
        /// state.
        /// </summary>
        public void Dispose()
        {
            Environment.SetEnvironmentVariable("IXSAVO_WEBAPP_ENDPOINT", null);
            Environment.SetEnvironmentVariable("IXSAVO_PDF_ENDPOINT", null);
            // The save panel's queued answer and file are static, so they are cleared here;
            // otherwise the next test's panel would return this test's path.
            NSSavePanel.NextResponse = 0;
            NSSavePanel.NextUrl = null;
            services.Dispose();
        }

        /// <summary>
        /// Wraps a number of meters, e.g. m(6) is 6 m.
        /// </summary>
        static value_with_units m(double v) => new value_with_units(v, LengthUnits.Meter.key);

        /// <summary>A 6 m beam on two simple supports with 10 kN at its middle: 5000 N at each support.</summary>
        static void saveBridge(string id, string title) => PersistenceService.Default.ModelFileIO.save(new BeamAnalysisFile { modelId = id, title = title, beamLength = m(6),
            material = new material_model { elasticModulus = new value_with_units(200e9, PressureUnits.Pa.key) },
            crossSection = new geometry_model { momentOfInertia = new value_with_units(1e-4, InertiaUnits.Meter.key) },
            supports = new HashSet<ConstraintModel> { new ConstraintModel { id = "A", type = "simple_support", position = m(0) }, new ConstraintModel { id = "B", type = "simple_support", position = m(6) } },
            pointLoads = new HashSet<LoadModel> { new LoadModel { id = "P", type = LoadType.Force, position = m(3), magnitude = new value_with_units(-10000, ForceUnits.Newton.key) } } });

        /// <summary>Presses the PDF button and the choice until the drawing it sends holds the reactions and the shear card's largest value (the beam is calculated after it opens).</summary>
        string pdfOf(ExportPdfButton pdfButton, LabelButtonUIViewEx choice)
        {
            // Worked numbers for saveBridge: 10 kN at 3 m on a 6 m span gives 10000 × 3 / 6 = 5000
            // N at each support, printed as 5.00e3 N.
            string drawn = null;
            // Splitting on the value gives one more piece than it has occurrences, so fewer than 4
            // pieces means fewer than the two reactions plus the shear maximum; a null drawing
            // counts as 0. Retries every 50 ms until TestProgram.wait runs out and then returns
            // the last drawing even if incomplete, leaving the caller's asserts to fail.
            for (var deadline = DateTime.UtcNow + TestProgram.wait; (drawn?.Split(">5.00e3 N<").Length ?? 0) < 4 && DateTime.UtcNow < deadline; System.Threading.Thread.Sleep(50))
            {
                // The round button opens the export choices, and the choice then starts the
                // export.
                pdfButton.subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
                choice.trigger();
                // The export runs as a task; Drain afterwards runs the main-thread work it queued.
                Assert.True(pdfButton.pdfTask.Wait(TestProgram.wait));
                MainThreadQueue.Drain();
                // Takes the most recent drawing, since earlier attempts may show the beam before
                // it was calculated.
                drawn = services.pdf.received.LastOrDefault();
            }
            return drawn;
        }

        [Fact]
        public void TheHomeToolbarSharesALinkToAndSavesAPdfOfTheSelectedDesign()
        {
            var home = TestProgram.newHome();
            TestProgram.start(home);
            saveBridge("bridge", "Footbridge");
            PersistenceService.Default.listAllKeysSortedByTime(default, "design");
            TestProgram.start(home);
            // The window's content controller holds the navigation stack, and its current child's
            // portable view is the screen on display.
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            var screen = Assert.IsType<DesignListView>(((INativeView)navigation.currentChild.View).portableView);
            var toolbar = screen.subviews.OfType<HomeTopToolbar>().Single();
            var linkButton = toolbar.subviews.OfType<ExportLinkButton>().Single();
            var pdfButton = toolbar.subviews.OfType<ExportPdfButton>().Single();

            // Only one design was saved, so there is exactly one card; the export buttons appear
            // once it is selected.
            screen.cardListView.subviews.OfType<DesignCardCellView>().Single().trigger(); // select the design
            Assert.False(linkButton.isHidden);
            Assert.False(pdfButton.isHidden);
            // The edit button sits 10 units to the right of the PDF button's right edge.
            Assert.Equal(pdfButton.frame.X + pdfButton.frame.Width + 10, toolbar.editButton.frame.X); // the toolbar laid out for a selected design

            // The round button reveals the copy-link choice, which starts linkTask.
            linkButton.subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
            Assert.False(linkButton.CopyLinkButton.isHidden);
            linkButton.CopyLinkButton.trigger();
            Assert.True(linkButton.linkTask.Wait(TestProgram.wait));
            MainThreadQueue.Drain(); // the run loop hands the link on
            // The link reaches the system pasteboard as plain text only after the queue is
            // drained.
            var link = NSPasteboard.GeneralPasteboard.GetStringForType(NSPasteboard.NSPasteboardTypeString);
            Assert.StartsWith(services.shareEndpoint, link);
            using (var client = new System.Net.Http.HttpClient())
                Assert.Contains("Footbridge", client.GetStringAsync(link).Result);

            var saved = Path.Combine(home, "Footbridge.pdf");
            // Queues the next save panel's answer, 1, and the file it picks, so the Save PDF
            // choice writes there without a dialog.
            NSSavePanel.NextResponse = 1;
            NSSavePanel.NextUrl = NSUrl.FromFilename(saved);
            var drawn = pdfOf(pdfButton, pdfButton.SavePdfButton);
            // A PDF file begins with the %PDF header.
            Assert.StartsWith("%PDF", File.ReadAllText(saved));
            Assert.Contains(">Footbridge<", drawn); // the title, the beam and its reactions
            Assert.Contains(">6.00 m<", drawn);
            // Pieces minus one is the number of occurrences: 5000 N at A, at B, and as the shear
            // card's largest value.
            Assert.Equal(3, drawn.Split(">5.00e3 N<").Length - 1); // the reactions and the shear card's largest value, in the user's notation
        }

        [Fact]
        public void TheDesignToolbarSharesALinkToTheDesignBeingEdited()
        {
            var home = TestProgram.newHome();
            TestProgram.start(home);
            // A 4 m design with no supports or loads is enough to share a link.
            PersistenceService.Default.ModelFileIO.save(new BeamAnalysisFile { modelId = "canal", title = "Canal bridge",
                beamLength = new value_with_units(4, LengthUnits.Meter.key), supports = new HashSet<ConstraintModel>() });
            TestProgram.start(home);
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            // Opening the design by id replaces the list with the editor.
            Assert.IsType<DesignListView>(((INativeView)navigation.currentChild.View).portableView).openEditViewForModel("canal");
            var screen = Assert.IsType<ixsavo.view.design.editor.DesignView>(((INativeView)navigation.currentChild.View).portableView);
            var toolbar = screen.contentScrollView.subviews.OfType<ixsavo.view.design.editor.DesignViewTopToolbar>().Single();
            // The toolbar must have a real size, so its buttons were laid out.
            Assert.True(toolbar.frame.width > 0 && toolbar.frame.height > 0);
            var linkButton = toolbar.subviews.OfType<ExportLinkButton>().Single();
            // The design toolbar also carries exactly one PDF button.
            Assert.Single(toolbar.subviews.OfType<ExportPdfButton>());

            linkButton.subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
            Assert.False(linkButton.CopyLinkButton.isHidden);
            linkButton.CopyLinkButton.trigger();
            Assert.True(linkButton.linkTask.Wait(TestProgram.wait));
            MainThreadQueue.Drain(); // the run loop hands the link on
            var link = NSPasteboard.GeneralPasteboard.GetStringForType(NSPasteboard.NSPasteboardTypeString);
            Assert.StartsWith(services.shareEndpoint, link);
            using (var client = new System.Net.Http.HttpClient())
                Assert.Contains("Canal bridge", client.GetStringAsync(link).Result);
        }

        [Fact]
        public void ClicksAtTheDesignToolbarsPdfButtonAndAtSavePdfSaveThePdf()
        {
            var home = TestProgram.newHome();
            TestProgram.start(home);
            saveBridge("canal", "Canal bridge");
            TestProgram.start(home);
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            Assert.IsType<DesignListView>(((INativeView)navigation.currentChild.View).portableView).openEditViewForModel("canal");
            var content = Assert.IsType<ixsavo.view.design.editor.DesignView>(((INativeView)navigation.currentChild.View).portableView).contentScrollView;
            var pdfButton = content.subviews.OfType<ixsavo.view.design.editor.DesignViewTopToolbar>().Single().subviews.OfType<ExportPdfButton>().Single();
            var saved = Path.Combine(home, "Canal bridge.pdf");
            NSSavePanel.NextResponse = 1;
            NSSavePanel.NextUrl = NSUrl.FromFilename(saved);
            // TestProgram.click goes through the window's click handling rather than trigger.
            TestProgram.click(pdfButton);
            // The choice is placed in the content scroll view, not inside the button, so it is
            // found there by its visible label.
            TestProgram.click(content.subviews.OfType<LabelButtonUIViewEx>().Single(choice => !choice.isHidden && choice.Text == "Save PDF")); // shown below the button
            Assert.True(pdfButton.pdfTask.Wait(TestProgram.wait));
            MainThreadQueue.Drain();
            Assert.StartsWith("%PDF", File.ReadAllText(saved));
            // The deflection card must have a render frame of non-zero height even though it lies
            // below the window.
            Assert.True(((IPortableView)content.subviews.OfType<ixsavo.view.design.editor.diagrams.components.DeflectionDiagramView>().Single()).renderFrame.height > 0); // a card below the window's height redraws
        }

        /// <summary>
        /// A null title falls back to design.pdf, and a slash in the title becomes a dash.
        /// </summary>
        [Theory]
        [InlineData(null, "design.pdf")]
        [InlineData("Span 1/2", "Span 1-2.pdf")]
        public void TheDesignToolbarSavesAnUntitledOrSlashedDesignsPdfUnderAFileName(string title, string file)
        {
            var home = TestProgram.newHome();
            TestProgram.start(home);
            saveBridge("canal", title);
            TestProgram.start(home);
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            Assert.IsType<DesignListView>(((INativeView)navigation.currentChild.View).portableView).openEditViewForModel("canal");
            var screen = Assert.IsType<ixsavo.view.design.editor.DesignView>(((INativeView)navigation.currentChild.View).portableView);
            var pdfButton = screen.contentScrollView.subviews.OfType<ixsavo.view.design.editor.DesignViewTopToolbar>().Single().subviews.OfType<ExportPdfButton>().Single();
            // The in-app save picks its own file name, which the button exposes as savedFile.
            pdfOf(pdfButton, pdfButton.SavePdfInAppButton);
            Assert.Equal(file, Path.GetFileName(pdfButton.savedFile));
        }

        [Fact]
        public void TheDesignToolbarSavesAPdfOfTheDesignNamedAfterIt()
        {
            var home = TestProgram.newHome();
            TestProgram.start(home);
            saveBridge("canal", "Canal bridge");
            TestProgram.start(home);
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            Assert.IsType<DesignListView>(((INativeView)navigation.currentChild.View).portableView).openEditViewForModel("canal");
            var screen = Assert.IsType<ixsavo.view.design.editor.DesignView>(((INativeView)navigation.currentChild.View).portableView);
            var pdfButton = screen.contentScrollView.subviews.OfType<ixsavo.view.design.editor.DesignViewTopToolbar>().Single().subviews.OfType<ExportPdfButton>().Single();

            var drawn = pdfOf(pdfButton, pdfButton.SavePdfInAppButton);
            Assert.Equal("Canal bridge.pdf", Path.GetFileName(pdfButton.savedFile));
            Assert.Contains(">Canal bridge<", drawn); // the title, the beam and its reactions
            Assert.Contains(">6.00 m<", drawn);
            Assert.Equal(3, drawn.Split(">5.00e3 N<").Length - 1); // the reactions and the shear card's largest value
            // U+232B is the erase-to-the-left key label, which only the numpad draws.
            Assert.DoesNotContain(">\u232b<", drawn); // no numpad outside a session
            var beam = screen.contentScrollView.subviews.OfType<ixsavo.view.design.editor.DesignBeamView>().Single();
            // Clicking the load P in window coordinates opens its numpad.
            TestProgram.click(BeamEditorTests.inWindow(beam, BeamEditorTests.on(beam, "P"))); // the load's numpad opens
            var numpad = screen.subviews.OfType<ixsavo.view.design.numpad.HookableNumpadView>().Single();
            // The numpad can appear only after queued main-thread work runs, so the queue is
            // drained every 20 ms until it shows or the wait ends.
            for (var deadline = DateTime.UtcNow + TestProgram.wait; numpad.isHidden && DateTime.UtcNow < deadline; System.Threading.Thread.Sleep(20)) MainThreadQueue.Drain();
            Assert.False(numpad.isHidden);
            Assert.DoesNotContain(">\u232b<", pdfOf(pdfButton, pdfButton.SavePdfInAppButton)); // nor during one
            Assert.False(numpad.isHidden); // which goes on
            var last = screen.contentScrollView.subviews.OfType<ixsavo.view.design.editor.BottomBendingStressDiagramView>().Single().frame;
            // The first height attribute in the drawing is read as the page height, which must
            // reach the bottom of the last card in the window's coordinates.
            Assert.True(double.Parse(drawn.Split("height=\"")[1].Split('"')[0]) >= screen.contentScrollView.frame.y + last.bottom); // the page holds the last card
            // What the drawing paints after the beam stands at its own place: the beam's loads leave no transform behind.
            var g = new jalrofen.drawing.svg.SvgGraphics(100, 100);
            g.StoreTransform(); // as its holder paints it, at its place
            g.TranslateTransform(16, 188);
            ((IPortableView)screen.contentScrollView.subviews.OfType<ixsavo.view.design.editor.DesignBeamView>().Single()).onPaint(g);
            g.ResetTransform();
            g.FillRectangle(new jalrofen.drawing.SolidBrush(jalrofen.drawing.colors.Black), 0, 0, 1, 1);
            // The last path in the output is that square; any transform on it would mean the
            // beam's painting left state behind.
            Assert.DoesNotContain("transform", g.ToString().Substring(g.ToString().LastIndexOf("<path")));
        }
    }
}
