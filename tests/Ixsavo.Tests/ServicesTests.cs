/*
 * Runs local services on a free loopback port, points the program at them through two environment
 * variables, and checks the analytics messages the program sends and the help link it opens. xUnit
 * builds a new instance of the class for each test, so the constructor's setup and Dispose run
 * around every test. Messages arrive asynchronously, so the tests poll services.analytics.received
 * until TestProgram.wait runs out and only then assert.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using ixsavo.api;
using ixsavo.model.design;
using ixsavo.osx.view;
using ixsavo.standins;
using jalrofen.system;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>The services the program talks to, each a stand-in on this machine that a setting points at.</summary>
    public class ServicesTests : IDisposable
    {
        readonly StandInServices services;

        public ServicesTests()
        {
            // Listening on port 0 lets the system pick an unused port; its number is read and the
            // listener released so the services can bind it.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            int free = ((IPEndPoint)port.LocalEndpoint).Port;
            port.Stop();
            services = StandInServices.start(free);
            Environment.SetEnvironmentVariable("IXSAVO_ANALYTICS_ENDPOINT", services.analyticsEndpoint);
            Environment.SetEnvironmentVariable("IXSAVO_WEBAPP_ENDPOINT", services.shareEndpoint);
            // Both variables are set before the program starts on a fresh home.
            TestProgram.start(TestProgram.newHome());
        }

        public void Dispose()
        {
            // Clearing the variables keeps later tests from being pointed at services that this
            // test disposes.
            Environment.SetEnvironmentVariable("IXSAVO_ANALYTICS_ENDPOINT", null);
            Environment.SetEnvironmentVariable("IXSAVO_WEBAPP_ENDPOINT", null);
            services.Dispose();
        }

        [Fact]
        public void AnExceptionCaughtByTheProgramIsReportedToTheCrashReportService()
        {
            // doTrySilent catches the thrown exception, so the test goes on; flushRequests then
            // sends the queued reports before the assertions run.
            ExceptionFlow.ui.doTrySilent(() => throw new InvalidOperationException("crash-report-probe"));
            ExceptionReporter.flushRequests();
            // Exactly one received message may contain the probe text, and its path must start
            // with the events prefix.
            var report = Assert.Single(services.analytics.received, m => m.body.Contains("crash-report-probe"));
            Assert.StartsWith("stage/events/", report.path);
        }

        [Fact]
        public void TheStartIsCountedAndTheHomeToolbarsHelpButtonOpensTheHelpPage()
        {
            var deadline = DateTime.UtcNow + TestProgram.wait;
            // Waits up to TestProgram.wait for the first-launch event, checking every 20 ms; the
            // Assert below reports a miss.
            while (!services.analytics.received.Any(m => m.body.Contains("ixsavo.app.first_launch")) && DateTime.UtcNow < deadline)
                System.Threading.Thread.Sleep(20);
            Assert.Contains(services.analytics.received, m => m.body.Contains("ixsavo.app.first_launch"));

            var navigation = (CustomNavigationController)AppKit.NSApplication.SharedApplication.KeyWindow.ContentViewController;
            var home = Assert.IsType<ixsavo.view.home.DesignListView>(((jalrofen.view.INativeView)navigation.currentChild.View).portableView);
            var printed = new StringWriter();
            var console = Console.Out;
            Console.SetOut(printed);
            // The help button is found by its glyph text, and opening a URL is seen only as a line
            // printed to the captured console.
            try { home.subviews.OfType<ixsavo.view.home.HomeTopToolbar>().Single().subviews.OfType<jalrofen.view.RoundButtonUIViewEx>().Single(b => b.Text == "\uf059").trigger(); }
            finally { Console.SetOut(console); }
            Assert.Contains("NSWorkspace.OpenUrl: " + Strings.HELP_URL, printed.ToString());
        }

        [Fact]
        public void EditingADesignsTitleAndDeletingADesignAreCounted()
        {
            var home = TestProgram.newHome();
            TestProgram.start(home);
            jalrofen.app.PersistenceService.Default.ModelFileIO.save(new BeamAnalysisFile { modelId = "quay", title = "Quay" });
            // Restarting on the same home lets the design list show the design saved directly
            // through ModelFileIO.
            TestProgram.start(home);
            var navigation = (CustomNavigationController)AppKit.NSApplication.SharedApplication.KeyWindow.ContentViewController;
            var list = (ixsavo.view.home.DesignListView)((jalrofen.view.INativeView)navigation.currentChild.View).portableView;
            list.openEditViewForModel("quay");
            var screen = (ixsavo.view.design.editor.DesignView)((jalrofen.view.INativeView)navigation.currentChild.View).portableView;
            screen.contentScrollView.subviews.OfType<ixsavo.view.design.editor.AnnotationsView>().Single().subviews.OfType<jalrofen.view.PortableTextBox>().Single().emitValueChanged("Quay wall");
            // The next alert answers with its second button, confirming the deletion; the first
            // button is set back right after, so later alerts are not confirmed.
            AppKit.NSAlert.NextResponse = (nint)(long)AppKit.NSAlertButtonReturn.Second; // confirmed
            list.cardListView.onHandleContextAction("delete", "quay");
            AppKit.NSAlert.NextResponse = (nint)(long)AppKit.NSAlertButtonReturn.First;
            foreach (var name in new[] { "design-file-modified", "design-file-deleted" })
            {
                var deadline = DateTime.UtcNow + TestProgram.wait;
                while (!services.analytics.received.Any(m => m.body.Contains(name)) && DateTime.UtcNow < deadline)
                    System.Threading.Thread.Sleep(20);
                Assert.Contains(services.analytics.received, m => m.body.Contains(name));
            }
        }
    }
}
