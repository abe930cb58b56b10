using System;
using System.IO;
using System.Reflection;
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
            var home = Path.Combine(Path.GetTempPath(), "ixsavo-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);

            typeof(ixsavo.full.osx.MainClass).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { new string[0] });

            var window = Assert.IsType<CustomWindow>(NSApplication.SharedApplication.KeyWindow);
            Assert.True(window.IsVisible);
            Assert.IsType<MainWindowController>(window.WindowController);
            Assert.IsType<CustomNavigationController>(window.ContentViewController);
            Assert.IsType<CustomNavigationControllerView>(window.ContentView);
            Assert.IsType<OsxPlatform>(Platform.Current);
            Assert.StartsWith(home, Platform.Current.configuration.appDataPath);
        }
    }
}
