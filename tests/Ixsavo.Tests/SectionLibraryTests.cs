/*
 * Checks the section table loaded from the shipped resource files: its text search, the dimensions
 * each row holds in metre-based units, an angle's summary row, the library list cells, and the
 * tab-separated parser fed with hand-made lines. One test stores the library's filter and picked
 * shape, starts the program again on the same home and reads them back. The property checks
 * recompute Ix and area from a row's dimensions through CrossSectionHelper and require agreement
 * within a relative 1e-3.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using beamer.crosssection.info;
using beamer.db;
using beamer.util;
using beamer.view.services;
using ixsavo.view.crosssections.library;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>The shipped section table, its search, its parser and the library's last search kept across a start.</summary>
    public class SectionLibraryTests
    {
        /// <summary>
        /// Metres per inch: table values given in inches are multiplied by it once for lengths and
        /// twice for areas.
        /// </summary>
        const double IN = 0.0254;

        /// <summary>
        /// Builds a separate search service and loads the default resource files synchronously, so
        /// its results are ready on return without a program start.
        /// </summary>
        static SectionSearchService load()
        {
            var s = new SectionSearchService();
            s.loadSync(SectionSearchService.defaultResourceFiles);
            return s;
        }

        static string[] names(ShapeInfo[] found) => found.Select(x => x.designationFPS).ToArray();

        [Fact]
        public void ASectionPickedFromASearchIsKeptAcrossARestart()
        {
            var home = TestProgram.newHome();
            TestProgram.start(home);
            CrossSectionApi.loadSync();
            var picked = SectionSearchService.instance.search("mc9").Single();
            var library = new CrossSectionsLibraryModelContext {
                filter = new library_search_filter { query = "mc9", sortColumn = "us_d", increasing = false, displayColumn = "us_Ix" },
                selectedShapeInfo = picked,
            };
            // persist writes the filter and the selected shape to the store; after the restart a
            // fresh context reads them back through loadFromStore.
            library.persist();

            TestProgram.start(home);
            CrossSectionApi.loadSync();
            var again = new CrossSectionsLibraryModelContext();
            again.loadFromStore();
            Assert.Equal("mc9", again.filter.query);
            Assert.Equal("us_d", again.filter.sortColumn);
            Assert.False(again.filter.increasing);
            Assert.Equal("MC9X23.9", again.selectedShapeInfo.designationFPS);
            // The reloaded shape must still carry its dimensions: Ix recomputed from it at 0
            // degrees matches the picked shape's Ix to 0.1%.
            var p = CrossSectionHelper.getCrossSectionPropertyResultsFromInformationBasic(again.selectedShapeInfo, 0, null);
            Assert.True(Math.Abs(p.total.Ix - picked.Ix.value) / picked.Ix.value < 1e-3);
        }

        [Fact]
        public void SearchesByDesignationTabAndSortColumn()
        {
            var s = load();
            // Both "w8" and "W 8 x 1" find only W8X10, so neither case nor the spaces in the query
            // stop a match.
            Assert.Equal(new[] { "W8X10" }, names(s.search("w8")));
            Assert.Equal(new[] { "W8X10" }, names(s.search("W 8 x 1")));
            // The second argument limits the results to one tab; the decimal "x 0.5" matches the
            // 1/2 in both angles' designations.
            Assert.Equal(new[] { "L4X4X1/2", "L6X4X1/2" }, names(s.search("x 0.5", "angle")));
            Assert.Equal(new[] { "C8X11.5", "MC9X23.9" }, names(s.search("", "c_channel")));
            Assert.Equal(new[] { "MC9X23.9" }, names(s.search("", "MC")));
            // Sorted on the us_d column with increasing false, so the deepest comes first: W16X26
            // down to W8X10.
            Assert.Equal(new[] { "W16X26", "W14X22", "W12X26", "W10X12", "W8X10" }, names(s.search("", "W", "us_d", false)));
            Assert.Empty(s.search("W99"));
        }

        [Fact]
        public void TheShippedTableIsInInternalUnitsAndAgreesWithEachShape()
        {
            var s = load();
            var w = (IBeamSectionInfo)s.search("W12X26").Single();
            Assert.Equal(12.2 * IN, w.Depth.value, 9);
            Assert.Equal("A992", w.material);
            var pipe = (RoundPipeSectionInfo)s.search("HSS6.625").Single();
            Assert.Equal((6.625 - 0.52) * IN, pipe.InsideDiameter.value, 9);
            // Each shape the empty query returns is checked three ways: Ix, area, and Ix again
            // with the section turned.
            foreach (var info in s.search(""))
            {
                var p = CrossSectionHelper.getCrossSectionPropertyResultsFromInformationBasic(info, 0, null);
                Assert.True(Math.Abs(p.total.Ix - info.Ix.value) / info.Ix.value < 1e-3, info.designationFPS + " Ix");
                Assert.True(Math.Abs(p.area_props.area - info.Area.value) / info.Area.value < 1e-3, info.designationFPS + " A");
                // Turned 90 degrees, the section's strong axis lies along y, so the turned Iy must
                // equal the table's Ix.
                var turned = CrossSectionHelper.getCrossSectionPropertyResultsFromInformationBasic(info, 90, null);
                Assert.True(Math.Abs(turned.total.Iy - info.Ix.value) / info.Ix.value < 1e-3, info.designationFPS + " Iy turned");
            }
        }

        [Fact]
        public void AnAnglesSummaryShowsRzAboutItsMinorPrincipalAxis()
        {
            // The rz row's text must equal 0.8697 inches formatted with a default user context's
            // units and notation, so the expectation follows whatever defaults apply.
            var rz = ShapeSummaryTests.summaryRowsOf("L6X4X1/2", beamer.model.db.SectionTypes.angle).First(r => r.descriptionSummary.name == "rz");
            var user = new jalrofen.app.user_context();
            Assert.Equal(user.units.format(0.8697 * IN, jalrofen.numerics.MeasurementType.Length, user.numberDisplayNotation, false), rz.descriptionSummary.text);
        }

        [Fact]
        public void TheListsCellsShowTheirSectionsNameAndDrawingVisibly()
        {
            // Its return value is unused; the rest of the test reads the panel that the key window
            // then shows.
            ShapeSummaryTests.summaryRowsOf("W16X26");
            var navigation = (ixsavo.osx.view.CustomNavigationController)AppKit.NSApplication.SharedApplication.KeyWindow.ContentViewController;
            var panel = (ixsavo.view.geometrylibrary.SelectCrossSectionPanel)((jalrofen.view.INativeView)navigation.currentChild.View).portableView;
            var cell = panel.subviews.OfType<GeometryListView>().Single().subviews.OfType<LibraryGeometryCell>().First();
            Assert.Equal(4, cell.subviews.Count); // made once: its drawing and three labels
            AppKit.NSApplication.SharedApplication.KeyWindow.ContentView.LayoutSubtreeIfNeeded(); // the window's layout pass
            Assert.True(cell.strName.frame.y >= 0 && cell.shape_name.frame.bottom <= cell.frame.height); // its lines within the row
            var name = ((AppKit.NSView)cell.strName.nativeView).Subviews.OfType<AppKit.NSTextField>().Single();
            Assert.True(name.StringValue.StartsWith("W") && name.TextColor.AlphaComponent > 0);
            var line = ((AppKit.NSView)cell.shape_name.nativeView).Subviews.OfType<AppKit.NSTextField>().Single();
            Assert.True(line.Font.PointSize <= line.Frame.Height && cell.shape_name.frame.y + line.Font.PointSize * 1.2 <= cell.frame.height); // its bottom line's font fits its frame and the row
            // The cell is painted into an SVG the size of its frame; the output must hold a path
            // and no stroke drawn at zero opacity.
            var g = new jalrofen.drawing.svg.SvgGraphics(cell.frame.width, cell.frame.height);
            cell.onPaint(g);
            Assert.Contains("<path", g.ToString());
            Assert.DoesNotContain("stroke-opacity:0", g.ToString());
        }

        [Fact]
        public void TheParserReadsEachHeaderColumnOnceAndSkipsOtherProducts()
        {
            var lines = new Queue<string>(new[] {
                "noise before the header",
                "PROFILE, SERIES\ttag\tus_A\tus_d\tus_bf\tus_tw\tus_tf",
                "W\tW8X10\t2.887\t7.89\t3.94\t0.17\t0.205",
                "PIPE\tPipe4STD\t3.17\t\t\t\t",
                "W\tW10X12\t3.459\t9.87\t3.96\t0.19\t0.21",
            });
            var found = new List<ShapeInfo>();
            var printed = new StringWriter();
            // Console output is captured and restored in finally, so a failing parse still leaves
            // Console.Out as it was.
            var console = Console.Out;
            Console.SetOut(printed);
            // parseFile pulls lines through the function until it returns null and hands each
            // parsed shape to found.Add; the noise line and the PIPE row yield no shape.
            try { new SectionTableLoadingService { sectionInfoParsingService = new SectionInfoParsingService() }.parseFile(() => lines.Count > 0 ? lines.Dequeue() : null, found.Add); }
            finally { Console.SetOut(console); }
            Assert.DoesNotContain("Duplicate column", printed.ToString());
            Assert.Equal(new[] { "W8X10", "W10X12" }, found.ConvertAll(x => x.designationFPS));
            Assert.Equal(0.205 * IN, ((IBeamSectionInfo)found[0]).FlangeThickness.value, 12);
            // 3.459 square inches becomes 3.459 × 0.00064516, about 0.0022316 m².
            Assert.Equal(3.459 * IN * IN, found[1].Area.value, 12);
        }
    }
}
