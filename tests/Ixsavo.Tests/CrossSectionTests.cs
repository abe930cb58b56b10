/*
 * Checks section properties from the shape models against hand formulas. A template is edited
 * through its controller's property bindings, parametric models have their fields set directly,
 * and a stored outline is saved to the program's storage and read back through CrossSectionHelper.
 * A design's geometry_model with a reference is measured from its outline, and one without a
 * reference keeps the inertia and area it carries. Plastic moduli and the round pipe are compared
 * with looser tolerances of 1e-4 to 2e-3.
 */
using System;
using beamer.crosssection.controller;
using beamer.model.crosssection;
using beamer.model.db;
using beamer.util;
using ixsavo.model.design;
using jalrofen.config;
using jalrofen.numerics;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>Section properties of the shape templates, custom sections and stored outlines, against textbook formulas.</summary>
    public class CrossSectionTests
    {
        /// <summary>
        /// There is no absolute floor, so an expected zero would need an exact zero.
        /// </summary>
        static void Near(double expected, double actual, double rel = 1e-6)
            => Assert.True(Math.Abs(expected - actual) <= rel * Math.Abs(expected), $"expected {expected}, got {actual}");

        static value_with_units mm(double v) => new value_with_units(v, LengthUnits.Millimeter.key);

        [Fact]
        public void ARectangleTemplateEditedOnItsHeightLabelGivesItsProperties()
        {
            CrossSectionShapeModel model = new RectangularSolidCrossSectionModel();
            // init takes a user-units facade before the model's bindings are used.
            model.init(new LightweightUserUnitsFacade());
            var controller = CrossSectionViewControllerFactory.Instance.controllerFor(model);
            // The first binding is the depth, so the test edits the height the way the editor's
            // height label does.
            var height = controller.getBindings()[0];
            Assert.Equal(shape_property_key.depth, height.propertyKeys[0]);
            // The 300 mm value goes through the binding's unit handling; the width stays at the
            // template's own value and is read back from the model.
            height.write(model, new value_with_units(300, LengthUnits.Millimeter.key));
            double b = ((RectangularSolidCrossSectionModel)model).width.value, h = 0.3;
            var p = model.calculateProperties();
            Near(b * h, p.area_props.area);
            Near(b * h * h * h / 12, p.total.Ix);
            Near(h * b * b * b / 12, p.total.Iy);
            Near(b * h * h / 6, p.total.elastic_section_modulus_x.Value);
            Near(h / Math.Sqrt(12), p.total.radius_of_gyration_xx.Value);
            Near(2 * (b + h), p.area_props.perimeter);
            // The plastic modulus of a rectangle is bh²/4, here compared to 1e-4.
            Near(b * h * h / 4, model.calculatePlasticProperties().plastic_section_modulus_xx, 1e-4);
            // Turned a quarter, the section's Ix about the bending axis becomes hb³/12.
            Near(h * b * b * b / 12, model.calculateProperties(90).total.Ix);
        }

        [Fact]
        public void IBeamFromFlangesAndWeb()
        {
            var m = new IBeamCrossSectionModel { totalHeight = mm(200), topSectionLength = mm(100), bottomSectionLength = mm(100),
                topSectionThickness = mm(8.5), bottomSectionThickness = mm(8.5), middleSectionThickness = mm(5.6) };
            // The clear web height is 0.2 − 2 × 0.0085 = 0.183 m.
            double h = 0.2, b = 0.1, tw = 0.0056, tf = 0.0085, hw = h - 2 * tf;
            // The outer rectangle minus the two voids beside the web, which together are (b − tw)
            // wide and hw tall.
            double Ix = b * h * h * h / 12 - (b - tw) * hw * hw * hw / 12;
            var p = m.calculateProperties();
            Near(2 * b * tf + hw * tw, p.area_props.area);
            Near(Ix, p.total.Ix);
            Near(2 * tf * b * b * b / 12 + hw * tw * tw * tw / 12, p.total.Iy);
            var z = m.calculatePlasticProperties();
            // The plastic modulus is both flanges at lever arm (h − tf), plus the web's tw·hw²/4.
            Near(b * tf * (h - tf) + tw * hw * hw / 4, z.plastic_section_modulus_xx, 2e-3);
            Near(2 * tf * b * b / 4 + hw * tw * tw / 4, z.plastic_section_modulus_yy, 2e-3);
        }

        [Fact]
        public void TBeamCentroidFartherFibreAndPlasticNeutralAxis()
        {
            var t = new TBeamCrossSectionModel { totalHeight = mm(100), topSectionLength = mm(100), topSectionThickness = mm(10), middleSectionThickness = mm(10) };
            // The flange (A1 = 0.001 m² at y = 0.095 m) and stem (A2 = 0.0009 m² at y = 0.045 m)
            // put the centroid at 0.0001355 / 0.0019 ≈ 0.0713 m above the bottom.
            double A1 = 0.1 * 0.01, y1 = 0.095, A2 = 0.01 * 0.09, y2 = 0.045, yc = (A1 * y1 + A2 * y2) / (A1 + A2);
            double Ix = 0.1 * 1e-6 / 12 + A1 * Math.Pow(y1 - yc, 2) + 0.01 * Math.Pow(0.09, 3) / 12 + A2 * Math.Pow(y2 - yc, 2);
            var p = t.calculateProperties();
            Near(yc, p.area_props.centerOfMassInAbsoluteCoordinates.y);
            Near(Ix, p.total.Ix);
            // The bottom fibre, 0.0713 m away, is farther than the top at about 0.0287 m, so the
            // elastic modulus is Ix / yc.
            Near(Ix / yc, p.total.elastic_section_modulus_x.Value);
            var z = t.calculatePlasticProperties();
            Near(0.0405, z.plastic_neutral_axis_xx, 2e-3);
            // Half the area, 0.00095 m², lies below 0.0905 m: the stem plus 0.5 mm of flange. The
            // modulus sums the flange parts above and below that line and the stem's area times
            // its arm 0.0905 − 0.045.
            Near(0.1 * Math.Pow(0.0095, 2) / 2 + 0.1 * Math.Pow(0.0005, 2) / 2 + 0.0009 * (0.0905 - 0.045), z.plastic_section_modulus_xx, 2e-3);
        }

        [Fact]
        public void HollowShapesLoseTheirHoles()
        {
            var pipe = new RoundPipeCrossSectionModel { outerDiameter = mm(100), innerDiameter = mm(80) };
            double D = 0.1, d = 0.08;
            var p = pipe.calculateProperties();
            Near(Math.PI * (D * D - d * d) / 4, p.area_props.area, 1e-5);
            Near(Math.PI * (Math.Pow(D, 4) - Math.Pow(d, 4)) / 64, p.total.Ix, 1e-5);
            // The plastic modulus of a round tube is (D³ − d³)/6.
            Near((Math.Pow(D, 3) - Math.Pow(d, 3)) / 6, pipe.calculatePlasticProperties().plastic_section_modulus_xx, 1e-4);

            var box = new RectangularPipeCrossSectionModel { totalWidth = mm(100), totalHeight = mm(200), horizontalWallThickness = mm(10), verticalWallThickness = mm(5) };
            // The vertical walls take 2 × 5 mm off the width and the horizontal walls 2 × 10 mm
            // off the height, leaving a 0.09 × 0.18 m hole.
            double B = 0.1, H = 0.2, bi = 0.09, hi = 0.18;
            var q = box.calculateProperties();
            Near(B * H - bi * hi, q.area_props.area);
            Near((B * H * H * H - bi * hi * hi * hi) / 12, q.total.Ix);
        }

        [Fact]
        public void ADesignsSectionIsItsStoredOutlineElseItsOwnInertiaAndArea()
        {
            var home = TestProgram.newHome();
            // The first start creates the program's storage under the new home, so the outline can
            // be saved there. The program is then started again over the same home.
            TestProgram.start(home);
            new PersistedCrossSectionModel { id = "sec", version = PersistedCrossSectionModel.currentVersion,
                paths = new[] { new[] { new[] { 0.0, 0 }, new[] { 0.1, 0 }, new[] { 0.1, 0.2 }, new[] { 0.0, 0.2 } } } }.save();
            TestProgram.start(home);
            // With a reference, the stored 0.1 × 0.2 m outline gives Ix = 0.1 × 0.008 / 12 ≈
            // 6.67e-5 m⁴, and the momentOfInertia of 1 is not used.
            var stored = new geometry_model { reference = new cross_section_reference { id = "sec" }, momentOfInertia = new value_with_units(1, InertiaUnits.Meter.key) };
            Near(0.1 * Math.Pow(0.2, 3) / 12, CrossSectionHelper.getCrossSectionPropertyResultsFromModelBasic(stored, 0, null).total.Ix);
            // At 90 degrees the same outline bends about its other axis: 0.2 × 0.001 / 12.
            Near(0.2 * Math.Pow(0.1, 3) / 12, CrossSectionHelper.getCrossSectionPropertyResultsFromModelBasic(stored, 90, null).total.Ix);

            var custom = new geometry_model { momentOfInertia = new value_with_units(1e-5, InertiaUnits.Meter.key), area = new value_with_units(4e-3, AreaUnits.Meter.key) };
            var p = CrossSectionHelper.getCrossSectionPropertyResultsFromModelBasic(custom, 90, null);
            Assert.Equal(1e-5, p.total.Ix, 15);
            Assert.Equal(4e-3, p.area_props.area, 15);
            Near(Math.Sqrt(1e-5 / 4e-3), p.total.radius_of_gyration_xx.Value);
        }
    }
}
