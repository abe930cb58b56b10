/*
 * Loads the bundled section tables and checks the properties that `CrossSectionModelBinding`
 * computes for a library section against the table's columns, to within 3%. `summaryRowsOf` drives
 * the program from a fresh start: it saves a design, opens it, opens the section library from the
 * section card, and picks a section, returning the summary's rows. The other tests read those
 * rows. They check their text against the binding formatted in the user's settings, the bold name
 * and the value each row draws, and where the rows and the drawing stand in the summary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AppKit;
using beamer.db;
using beamer.model.db;
using beamer.view.services;
using ixsavo.view.crosssections.library;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.osx.view;
using ixsavo.view.design.editor;
using jalrofen.numerics;
using jalrofen.view;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>The shape summary's properties, computed from a library section's outline, against the section table.</summary>
    public class ShapeSummaryTests
    {
        [Fact]
        public void SummaryPropertiesOfAWideFlangeMatchTheTable()
        {
            var s = new SectionSearchService();
            // The tables are loaded synchronously so that the search below finds its section.
            s.loadSync(SectionSearchService.defaultResourceFiles);
            var w = s.search("w8").Single();
            // The last argument is the turn in degrees, as the 90 below shows.
            var binding = new CrossSectionModelBinding(w, null, false, 0);
            // Relative difference between the computed property and the table column. For example,
            // a computed 3.51 against a table 3.49 gives 0.02 / 3.49 ≈ 0.0057.
            double near(shape_property_key summary, shape_property_key column) =>
                Math.Abs(binding.value(summary.getDescriptor()).Value - w.getOptionalValue(column).Value.value) / w.getOptionalValue(column).Value.value;
            Assert.True(near(shape_property_key.rX, shape_property_key.radius_of_gyration_xx) < 0.03);
            // Both the top and bottom moduli are compared with the one x-x column: a wide flange
            // is symmetric about x, so the two agree.
            Assert.True(near(shape_property_key.S1, shape_property_key.elastic_section_modulus_xx) < 0.03);
            Assert.True(near(shape_property_key.S2, shape_property_key.elastic_section_modulus_xx) < 0.03);
            var turned = new CrossSectionModelBinding(w, null, false, 90);
            // Turned a quarter, the section's x axis is the unturned y axis, so its rX equals the
            // unturned rY.
            Assert.True(Math.Abs(turned.value(shape_property_key.rX.getDescriptor()).Value - binding.value(shape_property_key.rY.getDescriptor()).Value) < 1e-9);
        }

        /// <summary>The section library's summary rows, the section picked there from a design's section card, from the program's start.</summary>
        internal static PropertyView[] summaryRowsOf(string designation, string category = SectionTypes.i_beam)
        {
            var home = TestProgram.newHome();
            TestProgram.start(home);
            // The design needs only a length and an empty set of supports to open. The second
            // start loads the home with this saved design.
            jalrofen.app.PersistenceService.Default.ModelFileIO.save(new BeamAnalysisFile { modelId = "beam", title = "Beam",
                beamLength = new value_with_units(4, LengthUnits.Meter.key), supports = new HashSet<ConstraintModel>() });
            TestProgram.start(home);
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            ((ixsavo.view.home.DesignListView)((INativeView)navigation.currentChild.View).portableView).openEditViewForModel("beam");
            var screen = (DesignView)((INativeView)navigation.currentChild.View).portableView;
            // The card's only round button brings up the library panel that is cast below.
            screen.contentScrollView.subviews.OfType<ixsavo.view.design.geometrycard.GeometryCardView>().Single().subviews.OfType<RoundButtonUIViewEx>().Single().trigger();
            var library = (ixsavo.view.geometrylibrary.SelectCrossSectionPanel)((INativeView)navigation.currentChild.View).portableView;
            // The tabs stand in the order of `SectionTypes.values`, so the category's index picks
            // its tab.
            library.subviews.OfType<PortableCellView>().ElementAt(Array.IndexOf(SectionTypes.values, category)).trigger(); // its category's tab
            var list = library.subviews.OfType<GeometryListView>().Single();
            // The list's cells are private and keyed by `ShapeInfo`, so they are read by
            // reflection to find the designation's cell.
            var cells = (System.Collections.IDictionary)typeof(GeometryListView).GetField("cells", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);
            ((PortableCellView)cells[cells.Keys.Cast<beamer.crosssection.info.ShapeInfo>().Single(x => x.designationFPS == designation)]).trigger();
            // Every row is returned, including rows with no size; callers filter those out where
            // they need to.
            return library.shapeSummaryView.propertiesView.subviews.OfType<PropertyView>().ToArray();
        }

        [Fact]
        public void ALibraryPickShowsItsPropertiesInTheSummaryInTheUsersUnits()
        {
            // A property key may have more than one row, so the lookup keeps every text shown for
            // it.
            var rows = summaryRowsOf("W12X26").ToLookup(r => r.descriptionSummary.descriptor.descriptor, r => r.descriptionSummary.text);
            // Each row shows the value the section's binding computes, in the user's units and the notation the settings set.
            var user = new jalrofen.app.user_context();
            var binding = new CrossSectionModelBinding(SectionSearchService.instance.search("W12X26").Single(), null, false, 0);
            // The expected text uses the user's units and notation without a sign flip. All rows
            // of a key must show that one text.
            foreach (var k in new[] { shape_property_key.rX, shape_property_key.S1 })
                Assert.Equal(user.units.format(binding.value(k.getDescriptor()).Value, k.getDescriptor().type, user.numberDisplayNotation, false), Assert.Single(rows[k].Distinct()));
        }

        [Fact]
        public void ASummaryRowDrawsItsNameAndValue()
        {
            var rx = summaryRowsOf("W14X22").First(r => r.descriptionSummary.name == "rx");
            // An SVG canvas the size of the row, so its painted text can be searched.
            var g = new jalrofen.drawing.svg.SvgGraphics(rx.frame.width, rx.frame.height);
            rx.paint(g);
            // Exactly one text element holds the name, and it is bold.
            Assert.Contains("font-weight=\"bold\"", Assert.Single(g.ToString().Split("<text").Where(t => t.Contains(">rx<"))));
            Assert.Contains(">" + rx.descriptionSummary.text + "<", g.ToString());
        }

        [Fact]
        public void TheSummaryShowsTheDrawingAndEachRowWithinItNoneOverAnother()
        {
            var rows = summaryRowsOf("W16X26");
            // Frames are only final after layout, and the checks below measure them.
            NSApplication.SharedApplication.KeyWindow.ContentView.LayoutSubtreeIfNeeded(); // the window's layout pass
            var n = (NSView)rows[0].nativeView;
            while (!((n as INativeView)?.portableView is ShapeSummaryView)) n = n.Superview; // up through the scroll view
            var summary = ((INativeView)n).portableView;
            (double x, double y, double w, double h) at(IPortableView v) { var n = (NSView)v.nativeView; var o = n.ConvertPointFromView(new CoreGraphics.CGPoint(0, 0), null); return (-o.X, -o.Y, n.Frame.Width, n.Frame.Height); }
            var box = at(summary);
            // The summary has a fixed size of 432 by 768.
            Assert.Equal((432.0, 768.0), (box.w, box.h));
            rows = rows.Where(r => r.frame.width > 0 && r.frame.height > 0).ToArray(); // those on screen: each property once
            // The properties on screen, in their order.
            Assert.Equal(new[] { "rx", "ry", "rz", "Sx top", "Sx bottom", "Sy left", "Sy right" }, rows.Select(r => r.descriptionSummary.name));
            var shown = rows.Select(at).Append(at(((ShapeSummaryView)summary).shapeSummaryDiagramView.crossSectionView)).ToArray();
            foreach (var r in shown) // each inside the summary with a size, and over none of the others
            {
                Assert.True(r.w > 0 && r.h > 0 && r.x >= box.x && r.y >= box.y && r.x + r.w <= box.x + box.w && r.y + r.h <= box.y + box.h, r.ToString());
                // The strict comparisons mean that touching edges do not count as overlap, so the
                // only rectangle overlapping r is r itself.
                Assert.Single(shown, o => o.x < r.x + r.w && r.x < o.x + o.w && o.y < r.y + r.h && r.y < o.y + o.h);
            }
            var row = rows.ToLookup(r => r.descriptionSummary.name, at);
            // rx and ry share a column, Sx top and Sx bottom share a column, and Sy left and Sy
            // right share a row.
            Assert.True(row["rx"].Single().x == row["ry"].Single().x && row["Sx top"].Single().x == row["Sx bottom"].Single().x && row["Sy left"].Single().y == row["Sy right"].Single().y);
            foreach (var r in rows)
                r.paint(new jalrofen.drawing.svg.SvgGraphics(r.frame.width, r.frame.height)); // PortableButton asserts its size is positive
            TestProgram.click(((ShapeSummaryView)summary).shapeSummaryDiagramView.crossSectionView); // a click on the drawing releases the focus
            // Runs the work the click queued on the main thread before the test ends.
            Foundation.MainThreadQueue.Drain();
        }
    }
}
