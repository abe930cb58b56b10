using System;
using System.Linq;
using beamer.db;
using beamer.model.db;
using beamer.view.services;
using ixsavo.view.crosssections.library;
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
            s.loadSync(SectionSearchService.defaultResourceFiles);
            var w = s.search("w8").Single();
            var binding = new ShapeSummaryBinding(w, null, false, 0);
            double near(shape_property_key summary, shape_property_key column) =>
                Math.Abs(binding.value(summary.getDescriptor()).Value - w.getOptionalValue(column).Value.value) / w.getOptionalValue(column).Value.value;
            Assert.True(near(shape_property_key.rX, shape_property_key.radius_of_gyration_xx) < 0.03);
            Assert.True(near(shape_property_key.S1, shape_property_key.elastic_section_modulus_xx) < 0.03);
            Assert.True(near(shape_property_key.S2, shape_property_key.elastic_section_modulus_xx) < 0.03);
            Assert.True(near(shape_property_key.Z1, shape_property_key.plastic_section_modulus_xx) < 0.05);
            var turned = new ShapeSummaryBinding(w, null, false, 90);
            Assert.True(Math.Abs(turned.value(shape_property_key.rX.getDescriptor()).Value - binding.value(shape_property_key.rY.getDescriptor()).Value) < 1e-9);
        }
    }
}
