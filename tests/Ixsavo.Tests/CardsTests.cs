using System.Collections.Generic;
using System.Linq;
using AppKit;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.home;
using jalrofen.app;
using jalrofen.numerics;
using jalrofen.view;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>The home screen's cards: the ellipsis menu of a card edits or copies its design.</summary>
    public class CardsTests
    {
        // An app that only makes the native views (the program's start sets up no views).
        class ViewsApp : App { }

        [Fact]
        public void TheEllipsisMenuCopiesTheCardsDesign()
        {
            TestProgram.start(TestProgram.newHome());
            if (App.shared == null) new ViewsApp();
            App.shared.viewFactory = new NativeOsxViewFactory();
            var store = PersistenceService.Default;
            store.storeObject(default, "design", new BeamAnalysisFile { version = BeamAnalysisFile.currentVersion, id = "d1", revision = "1", title = "first",
                beamLength = new value_with_units(6, LengthUnits.Meter.key), supports = new HashSet<ConstraintModel>() }, false, true);
            store.listAllKeysSortedByTime(default, "design");
            var opened = new List<string>();
            string copied = null;
            var list = new CardListView { onCopy = id => (new BeamAnalysisModel { modelId = (copied = id) + "-copy" }, null), onClickRow = opened.Add };
            list.create();
            list.addCells(new[] { "d1" });
            var card = Assert.IsType<DesignCardCellView>(Assert.Single(list.subviews));
            var ellipsis = card.subviews.OfType<RoundButtonUIViewEx>().First();
            ellipsis.trigger();
            var menu = ((NSView)ellipsis.nativeView).Menu;
            Assert.Equal(new[] { "edit", "delete", "copy" }, menu.Items.Select(i => i.Title));
            menu.PerformActionForItem(0);
            menu.PerformActionForItem(2);
            Assert.Equal("d1", copied);
            Assert.Equal(new[] { "d1", "d1-copy" }, opened);
        }
    }
}
