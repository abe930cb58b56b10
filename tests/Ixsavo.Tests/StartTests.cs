/*
 * Starts the program in a new temporary home, then checks that the key window is shown with its
 * controller, navigation controller and view, and that the platform, persistence service, app and
 * view factory globals were set.
 */
using AppKit;
using ixsavo.osx.view;
using jalrofen.app;
using jalrofen.core.osx.app;
using Xunit;

namespace Ixsavo.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainOpensTheMainWindowWithItsNavigationControllerAndSetsThePlatformUp()
        {
            var home = TestProgram.newHome();
            TestProgram.start(home);

            var window = Assert.IsType<CustomWindow>(NSApplication.SharedApplication.KeyWindow);
            Assert.True(window.IsVisible);
            Assert.IsType<MainWindowController>(window.WindowController);
            Assert.IsType<CustomNavigationController>(window.ContentViewController);
            Assert.IsType<CustomNavigationControllerView>(window.ContentView);
            Assert.IsType<OsxPlatform>(Platform.Current);
            // The app data path must lie under the temporary home, since start sets HOME to it
            // before Main runs.
            Assert.StartsWith(home, Platform.Current.configuration.appDataPath);
            Assert.IsType<jalrofen.core.app.AppPersistenceService>(PersistenceService.Default);
            Assert.IsType<jalrofen.ixsavo.app.IxsavoMobileApp>(App.Current);
            Assert.IsType<jalrofen.view.NativeOsxViewFactory>(App.shared.viewFactory);
        }
    }
}
