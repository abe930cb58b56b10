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
using ixsavo.view.home;
using jalrofen.app;
using jalrofen.numerics;
using jalrofen.view;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>The home screen's jobs, from the program's start, through its own cards and menus.</summary>
    public class HomeTests
    {
        static DesignListView homeScreen()
        {
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            var controller = Assert.IsType<NativeOsxController>(navigation.currentChild);
            return Assert.IsType<DesignListView>(((INativeView)controller.View).portableView);
        }

        static CardView[] newCards(DesignListView home) => home.createNewModelView.subviews.OfType<CardView>().ToArray();

        static IEnumerable<string> texts(NSView view) => view.Subviews.OfType<NSTextField>().Select(t => t.StringValue).Concat(view.Subviews.SelectMany(texts));

        static string homeWithDesigns(params string[] titles)
        {
            var home = TestProgram.newHome();
            TestProgram.start(home);
            foreach (var title in titles)
                PersistenceService.Default.ModelFileIO.save(new BeamAnalysisFile { modelId = title.ToLower(), title = title,
                    beamLength = new value_with_units(4, LengthUnits.Meter.key), supports = new HashSet<ConstraintModel>() });
            PersistenceService.Default.listAllKeysSortedByTime(default, "design");
            TestProgram.start(home);
            return home;
        }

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
            Assert.Equal(5, newCards(screen).Length);
            Assert.Empty(screen.cardListView.items);

            homeWithDesigns("First", "Second");
            screen = homeScreen();
            Assert.Equal(new[] { "second", "first" }, screen.cardListView.items);
            var card = screen.cardListView.subviews.OfType<DesignCardCellView>().First();
            Assert.Contains("Second", texts((NSView)card.nativeView));
            Assert.Contains(texts((NSView)card.nativeView), t => t.EndsWith(" t"));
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
                card.trigger();
                Assert.Equal(new[] { "recentModel" }, screen.cardListView.items);
                kinds.Add(new user_context().BeamModels[0].GetType().Name);
            }
            Assert.Equal(new[] { "BeamAnalysisFile", "UShape", "IShape", "TBeam", "CircularBeam" }, kinds);

            TestProgram.start(home);
            Assert.Equal(new[] { "recentModel" }, homeScreen().cardListView.items);
            Assert.Equal(6, newCards(homeScreen()).Length);
        }

        [Fact]
        public void EditOnACardOpensItsDesignInTheEditor()
        {
            homeWithDesigns("Only");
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
            editor.contentScrollView.subviews.OfType<AnnotationsView>().Single().subviews.OfType<PortableTextBox>().Single().emitValueChanged("Renamed");
            editor.contentScrollView.subviews.OfType<DesignViewTopToolbar>().Single().back_button.trigger();
            var card = homeScreen().cardListView.subviews.OfType<DesignCardCellView>().Single();
            Assert.Contains("Renamed", texts((NSView)card.nativeView));
        }

        [Fact]
        public void TheEllipsisMenuCopiesAndDeletesAfterConfirmation()
        {
            var home = homeWithDesigns("Only");
            var screen = homeScreen();
            Assert.Equal(new[] { "edit", "delete", "copy" }, ellipsisMenu(screen, "only").Items.Select(i => i.Title));

            ellipsisMenu(screen, "only").PerformActionForItem(2);
            Assert.Equal(2, screen.cardListView.items.Length);
            Assert.Contains("only", screen.cardListView.items);
            var copy = screen.cardListView.items.Single(id => id != "only");
            Assert.True(PersistenceService.Default.ModelFileIO.get(copy).hasOption);

            NSAlert.NextResponse = (nint)(long)NSAlertButtonReturn.First;
            ellipsisMenu(screen, copy).PerformActionForItem(1);
            Assert.Equal(2, screen.cardListView.items.Length);

            NSAlert.NextResponse = (nint)(long)NSAlertButtonReturn.Second;
            ellipsisMenu(screen, copy).PerformActionForItem(1);
            NSAlert.NextResponse = (nint)(long)NSAlertButtonReturn.First;
            Assert.Equal(new[] { "only" }, screen.cardListView.items);
            Assert.False(PersistenceService.Default.ModelFileIO.get(copy).hasOption);

            TestProgram.start(home);
            Assert.Equal(new[] { "only" }, homeScreen().cardListView.items);
        }
    }
}
