/*
 * Checks the material library both on its own and in use through the program. Covered are the
 * database's records and units, the word search and its grouping, the paid steel list being left
 * out, and materials applied to designs. The first tests call MaterialService,
 * MaterialInfoDatabase and the calculation directly. The rest start the program on a fresh home,
 * open or create a design and drive the material card's private inputs and the numpad through
 * reflection and clicks. Expected values come from beam formulas, or are built with
 * value_with_units in the input's own unit so they follow the user's unit setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using AppKit;
using beamer.material;
using beamer.material.data;
using ixsavo.limitchecks;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.design.controller;
using jalrofen.app;
using jalrofen.numerics;
using jalrofen.view;
using ixsavo.osx.view;
using ixsavo.view.design.editor;
using ixsavo.view.design.materialcard;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>The material library: its records in internal units, its search, its paid list, and a material taken into a design.</summary>
    public class MaterialTests
    {
        static value_with_units m(double v) => new value_with_units(v, LengthUnits.Meter.key);

        /// <summary>
        /// Grade codes of the records the filter finds, in search order; the tests compare whole
        /// arrays, so the order matters.
        /// </summary>
        static string[] grades(string filter) => MaterialService.search(filter).Select(r => r.gradeCode).ToArray();

        [Fact]
        public void AMaterialFoundInTheLibraryGivesTheDesignItsStiffnessSelfWeightAndStrengths()
        {
            // S is I/c with c = 0.05 m, i.e. 1.6e-4 m³; Av is the shear area.
            double L = 4, I = 8e-6, A = 0.002, S = 8e-6 / 0.05, Av = 0.001;
            // Built without starting the program: self-weight on, no loads and supports at both
            // ends, so the beam carries only its own weight.
            var d = new BeamAnalysisFile {
                id = "t", beamLength = m(L), applyBeamWeight = true,
                crossSection = new geometry_model { momentOfInertia = new value_with_units(I, InertiaUnits.Meter.key), area = new value_with_units(A, AreaUnits.Meter.key) },
                pointLoads = new HashSet<LoadModel>(), distributedLoads = new HashSet<LoadModelEx>(),
                supports = new HashSet<ConstraintModel> {
                    new ConstraintModel { id = "A", type = "simple_support", position = m(0) },
                    new ConstraintModel { id = "B", type = "hinge_support", position = m(L) },
                },
            };
            // Applying the found record gives the design its E, density and strengths; the search
            // must return exactly one record or Single throws.
            d.applyMaterial(MaterialService.search("aluminum 6061").Single(), null);
            Assert.Equal("wrought-aluminum-6061-t6", d.material.reference.Value.id);
            var s = new CalculationController().FullAnalysisComputation(d).summary.Value;
            // w = 2710 kg/m³ · 9.80665 m/s² · 0.002 m² ≈ 53.15 N/m; EI = 68.9e9 · 8e-6 = 551200
            // N·m².
            double w = 2710 * 9.80665 * A, EI = 68.9e9 * I;
            // 5wL⁴/384EI = 5·53.15·256 / (384·551200) ≈ 3.21e-4 m, downward.
            Assert.Equal(-5 * w * Math.Pow(L, 4) / (384 * EI), s.minDeflection.value, 9);
            var check = stress_checks.check(s, d.material, S, S, Av);
            // wL²/8 = 106.3 N·m over S gives about 664 kPa, divided by 255e6 Pa, the bending
            // strength the check must take from the material.
            Assert.Equal(w * L * L / 8 / S / 255e6, check.topRatio.Value, 9);
            // wL/2 = 106.3 N over Av = 0.001 m², divided by 186e6 Pa for shear.
            Assert.Equal(w * L / 2 / Av / 186e6, check.shearRatio.Value, 9);
        }

        [Fact]
        public void TheRecordsAreInInternalUnits()
        {
            var a36 = MaterialInfoDatabase.A36;
            // Ksi values converted at 6.894757e6 Pa per ksi: 29000 ksi for E, 36 ksi for yield.
            Assert.Equal(29000 * 6.894757e6, a36.elasticModulus.value, 0.001e9);
            Assert.Equal(36 * 6.894757e6, a36.yieldStrength.Value.value, 0.1e6);
            // 490 lb/ft³ × 16.018463 (kg/m³ per lb/ft³) × g gives a weight density in N/m³.
            Assert.Equal(490 * 16.018463 * 9.80665, a36.weightDensity.value, 1);
            // 360 kg/m³ times g, within 0.1 N/m³.
            Assert.Equal(360 * 9.80665, MaterialInfoDatabase.LegacyWhiteSpruce.weightDensity.value, 0.1);
            // No two records share an id.
            Assert.Equal(MaterialInfoDatabase.data.Length, MaterialInfoDatabase.data.Select(r => r.id).Distinct().Count());
        }

        [Fact]
        public void SearchMatchesEveryWordInAnyCaseAndGroupsSteelsByRegion()
        {
            // An empty filter returns every record.
            Assert.Equal(MaterialInfoDatabase.data.Length, MaterialService.search("").Length);
            // "s355" finds both grades containing S355, whatever the case.
            Assert.Equal(new[] { "S355", "S355H" }, grades("s355"));
            Assert.Equal(new[] { "Douglas Fir", "Spruce" }, grades("WOOD"));
            Assert.Equal(new[] { "6061 T6" }, grades("aluminum 6061"));
            // Each word must match, and no record is both aluminium and S355.
            Assert.Empty(grades("aluminum S355"));
            // sectionOf gives the category and country a record is listed under.
            Assert.Equal(("steel", "JP"), MaterialService.sectionOf(MaterialService.search("SS400").Single()));
        }

        [Fact]
        public void ThePaidSteelListStaysClosedWithoutAPaidLicence()
        {
            TestProgram.start(TestProgram.newHome());
            // The program on a new home must not report a paid licence.
            Assert.False(App.Current?.isPlus ?? false);
            // The database is rebuilt for the unpaid state before its records are checked.
            MaterialInfoDatabase.init(App.Current?.isPlus ?? false);
            foreach (var paid in USSteels.advancedList)
                Assert.DoesNotContain(paid.id, MaterialInfoDatabase.data.Select(r => r.id));
            // Searches for paid grades find nothing either.
            Assert.Empty(grades("A913"));
            Assert.Empty(grades("A588"));
        }

        /// <summary>Starts the program with the design stored, and opens it in the design editor from the home screen.</summary>
        static (DesignView screen, BeamDesignViewController controller) open(BeamAnalysisFile design)
        {
            var home = TestProgram.newHome();
            TestProgram.start(home);
            PersistenceService.Default.ModelFileIO.save(design);
            // The second start makes the home screen list the saved design.
            TestProgram.start(home);
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            ((ixsavo.view.home.DesignListView)((INativeView)navigation.currentChild.View).portableView).openEditViewForModel(design.modelId);
            var screen = (DesignView)((INativeView)navigation.currentChild.View).portableView;
            return (screen, (BeamDesignViewController)typeof(DesignView).GetField("_appController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen));
        }

        [Fact]
        public void TheSelfWeightSwitchAddsAndRemovesTheBeamsWeightAndIsStored()
        {
            double L = 4, I = 8e-6, A = 0.002, E = 200e9, gamma = 77000, P = 1000;
            var (screen, controller) = open(new BeamAnalysisFile {
                modelId = "beam", title = "Beam", beamLength = m(L),
                material = new material_model { elasticModulus = new value_with_units(E, PressureUnits.Pa.key), weightDensity = new value_with_units(gamma, MassVolumeDensityUnits.NewtonsPerCubicMeter.key) },
                crossSection = new geometry_model { momentOfInertia = new value_with_units(I, InertiaUnits.Meter.key), area = new value_with_units(A, AreaUnits.Meter.key) },
                pointLoads = new HashSet<LoadModel> { new LoadModel { id = "P", type = LoadType.Force, position = m(L / 2), magnitude = new value_with_units(-P, ForceUnits.Newton.key) } },
                distributedLoads = new HashSet<LoadModelEx>(),
                supports = new HashSet<ConstraintModel> { new ConstraintModel { id = "A", type = "simple_support", position = m(0) }, new ConstraintModel { id = "B", type = "hinge_support", position = m(L) } },
            });
            var card = screen.contentScrollView.subviews.OfType<MaterialCardView>().Single();
            // The switch is a private field of the card, read by reflection.
            var weightButton = (RoundButtonUIViewEx)typeof(MaterialCardView).GetField("enableWeightButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(card);
            // The button's SVG export must fill the Self-weight label with a six-digit hex colour.
            Assert.Matches("fill:#[0-9a-f]{6}\"[^>]*>Self-weight</text>", ixsavo.api.ExportLinkService.drawSvg(weightButton)); // the switch shows what it is, in a colour that shows
            // The switch tapped: the calculation and the stored design carry the beam's weight; tapped again, neither does.
            foreach (var on in new[] { true, false })
            {
                // Each press flips self-weight and returns the calculation it causes; a missing
                // summary gives null and fails at .Value below.
                var deflection = TestProgram.calculationAfter(controller.calculationController, () => weightButton.trigger()).results.summary?.minDeflection.value;
                // With self-weight on, w = 77000 N/m³ · 0.002 m² = 154 N/m.
                var w = on ? gamma * A : 0;
                // (1000·64/48 + 5·154·256/384) / (200e9·8e-6) ≈ (1333.3 + 513.3)/1.6e6 ≈ 1.154e-3
                // m on, and 1333.3/1.6e6 ≈ 8.33e-4 m off.
                Assert.Equal(-(P * L * L * L / 48 + 5 * w * L * L * L * L / 384) / (E * I), deflection.Value, 9);
                // Reads the stored design back, so each press must be saved.
                Assert.Equal(on, PersistenceService.Default.loadObject<BeamAnalysisFile>(default, "design", "beam", null).applyBeamWeight);
            }
        }

        /// <summary>Starts the program and clicks the home screen's new design card <paramref name="i"/> (0: "Create New...", 2: "I-beam"): its controller and the material card's fields by name.</summary>
        static (BeamDesignViewController controller, Func<string, IPortableView> field) newDesign(int i)
        {
            // Each call starts on a new home, so designs and unit settings from earlier tests do
            // not carry over.
            TestProgram.start(TestProgram.newHome());
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            var home = (ixsavo.view.home.DesignListView)((INativeView)navigation.currentChild.View).portableView;
            // Card i of the create-new row opens a new design screen.
            TestProgram.click(home.createNewModelView.subviews.OfType<ixsavo.view.home.CardView>().ElementAt(i));
            var screen = (DesignView)((INativeView)navigation.currentChild.View).portableView;
            var card = screen.contentScrollView.subviews.OfType<MaterialCardView>().Single();
            // The lookup reads a private MaterialCardView field by name, e.g. "densityInput".
            return ((BeamDesignViewController)typeof(DesignView).GetField("_appController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen),
                name => (IPortableView)typeof(MaterialCardView).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(card));
        }

        [Fact]
        public void SelfWeightTurnedOnForABlankDesignShowsANoughtDensity()
        {
            var (_, field) = newDesign(0); // "Create New...": no material
            TestProgram.click(field("enableWeightButton"));
            Assert.True(((RoundButtonUIViewEx)field("enableWeightButton")).on);
            // Self-weight on a design with no material shows a density of 0.
            Assert.Equal(0, ((ixsavo.view.design.numpad.ValueWithUnitsInputView)field("densityInput")).value.ComputedValueWithUnits.Value.value);
        }

        [Fact]
        public void AShearStrengthTypedOnASteelWithoutOneIsTakenInTheUsersPressureUnitAndItsBendingStrengthIsItsYield()
        {
            var (controller, field) = newDesign(2); // "I-beam": A36, no bending or shear strength of its own
            // With no bending strength of its own, the input shows the material's yield strength,
            // to two decimal places.
            Assert.Equal(controller.beamModel.material.yieldStrength.Value.value, ((ixsavo.view.design.numpad.ValueWithUnitsInputView)field("bendingStrengthInput")).value.ComputedValueWithUnits.Value.value, 2);
            TestProgram.click(field("shearStrengthInput"));
            var unit = controller.userUnits.unitFor(MeasurementType.Pressure);
            // The numpad opens in the user's pressure unit.
            Assert.Equal(unit, controller.numpadController.value.units);
            key(controller, "3");
            TestProgram.click(field("elasticModulusInput")); // off the strength
            // The expectation is 3 in that unit, converted the way value_with_units gives its
            // value.
            Assert.Equal(new value_with_units(3, unit).value, controller.beamModel.material.shearStrength.Value.value, 6);
        }

        /// <summary>Clicks the numpad's key, once the numpad is laid out (on the main thread, once its session started).</summary>
        static void key(BeamDesignViewController controller, string text)
        {
            // Sleeps 20 ms and drains the main-thread queue each pass until the numpad has a
            // height or TestProgram.wait runs out.
            for (var deadline = DateTime.UtcNow + TestProgram.wait; controller.numpadView.frame.height == 0 && DateTime.UtcNow < deadline; Foundation.MainThreadQueue.Drain())
                Thread.Sleep(20);
            // One key must carry this text or Single throws.
            TestProgram.click(controller.numpadView.subviews.OfType<ixsavo.view.design.numpad.NumpadButton>().Single(k => k.Text == text));
        }

        [Fact]
        public void ADensityClickedWithSelfWeightOffLeavesTheNumpadToTheStrengthClickedNext()
        {
            var (controller, field) = newDesign(2); // self-weight off: the density reads "—"
            // The density is clicked first, yet the shear strength clicked next must still take
            // the numpad's digits.
            TestProgram.click(field("densityInput"));
            TestProgram.click(field("shearStrengthInput"));
            key(controller, "3");
            TestProgram.click(field("elasticModulusInput")); // off the strength
            Assert.Equal(new value_with_units(3, controller.userUnits.unitFor(MeasurementType.Pressure)).value, controller.beamModel.material.shearStrength.Value.value, 6);
        }

        [Fact]
        public void TheNumpadsSignKeyLeavesAStrengthPositive()
        {
            var (controller, field) = newDesign(2);
            TestProgram.click(field("shearStrengthInput"));
            key(controller, "3");
            // The sign key is pressed after 3, and the strength is still stored as +3.
            key(controller, "\u00b1");
            TestProgram.click(field("elasticModulusInput")); // off the strength
            Assert.Equal(new value_with_units(3, controller.userUnits.unitFor(MeasurementType.Pressure)).value, controller.beamModel.material.shearStrength.Value.value, 6);
        }

        [Fact]
        public void TheMaterialLibrarysRowsShowTheirGradesAndNamesUnderTheirSectionsHeaders()
        {
            // A design with only a length and an empty support set, so no material is picked.
            var (screen, _) = open(new BeamAnalysisFile { modelId = "beam", title = "Beam", beamLength = m(4), supports = new HashSet<ConstraintModel>() });
            screen.contentScrollView.subviews.OfType<MaterialCardView>().Single().subviews.OfType<RoundButtonUIViewEx>().First().trigger();
            var navigation = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
            var library = Assert.IsType<ixsavo.view.materiallibrary.MaterialActivityView>(((INativeView)navigation.currentChild.View).portableView);
            // Drains main-thread work so the list rows exist before they are read.
            Foundation.MainThreadQueue.Drain();
            // Every text field's string under a view, depth first, the view's own fields before
            // its children's.
            IEnumerable<string> texts(NSView view) => view.Subviews.OfType<NSTextField>().Select(t => t.StringValue).Concat(view.Subviews.SelectMany(texts));
            var rows = library.materialLibraryPanel.subviews.OfType<ixsavo.view.materiallibrary.MaterialListView>().Single().nativeView.subviews;
            var sections = MaterialService.search("").GroupBy(MaterialService.sectionOf); // steels by region, then the other materials
            // For each section, a header of category and country, trimmed so an empty country
            // leaves no trailing space, with an empty second text; then each record's grade and
            // its name key with underscores as spaces.
            Assert.Equal(sections.SelectMany(s => s.Select(r => new[] { r.gradeCode, r.nameKey.Replace('_', ' ') }).Prepend(new[] { (s.Key.category + " " + s.Key.country).Trim(), "" })),
                rows.Select(r => texts((NSView)r).ToArray()));
            // The Japanese steel section's header must be among the rows.
            Assert.Contains(new[] { "steel JP", "" }, rows.Select(r => texts((NSView)r).ToArray()));
        }
    }
}
