/*
 * Builds section properties for a design's section or for a library section, at a given clockwise
 * rotation. A design whose section has a stored outline is computed from that outline with the
 * rotation. Otherwise the design's own moment of inertia and area make the result. A library row
 * is matched by its type to a shape model, which is given the row's designation and then
 * calculates its own properties.
 */
using System;
using System.Linq;
using beamer.crosssection;
using beamer.crosssection.info;
using beamer.model.calculation;
using beamer.model.crosssection;
using ixsavo.model;
using ixsavo.model.design;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.numerics;

namespace beamer.util
{
    /// <summary>
    /// Section properties of a design's section or of a section of the library, turned by the design's rotation.
    /// </summary>
    static class CrossSectionHelper
    {
        /// <summary>
        /// The properties of a design's section: computed from the outline of the section file it refers to when there is
        /// one; otherwise the section is the design's own moment of inertia and area (a custom section).
        /// </summary>
        public static computed_shape_property_results getCrossSectionPropertyResultsFromModelBasic(geometry_model crossSection, int degreesClockwise, LightweightUserUnitsFacade units)
        {
            // When no persistence service is set, stored is null and the design is treated as a
            // custom section.
            var stored = jalrofen.app.PersistenceService.Default?.getSection(crossSection); // the revision the design refers to
            // A null or empty path list makes the comparison false, so the outline is used only
            // when it has at least one path.
            if (stored?.paths?.Length > 0)
            {
                // Each stored point is read as an array whose first two entries are x and y; the
                // paths keep their order and become one point array each.
                point[][] paths = stored.paths.Select(path => path.Select(p => new point(p[0], p[1])).ToArray()).ToArray();
                return ShapePropertiesCalculator.calculate(paths, degreesClockwise);
            }

            computed_layer_properties total = new computed_layer_properties();
            // A null design gives zero inertia and zero area here.
            total.Ix = crossSection?.momentOfInertia.value ?? 0;
            computed_layer_area_properties area = new computed_layer_area_properties();
            area.area = crossSection?.area.value ?? 0;
            // Skipping a zero area avoids dividing by zero. For example, an inertia of 8 and an
            // area of 2 give a radius of gyration of sqrt(4) = 2. Otherwise the radius keeps its
            // default.
            if (area.area > 0)
                total.radius_of_gyration_xx = Math.Sqrt(total.Ix / area.area);
            computed_shape_property_results results = new computed_shape_property_results();
            results.total = total;
            results.area_props = area;
            return results;
        }

        /// <summary>The properties of a library section, computed from its dimensions.</summary>
        public static computed_shape_property_results getCrossSectionPropertyResultsFromInformationBasic(ShapeInfo info, int degreesClockwise, LightweightUserUnitsFacade units)
        {
            return shapeModelFor(info).calculateProperties(degreesClockwise);
        }

        /// <summary>The shape model of a library section, its dimensions taken from the section's row.</summary>
        public static CrossSectionShapeModel shapeModelFor(ShapeInfo info)
        {
            var model = shapeModelOf(info);
            // Setting the designation after the switch gives every section type the same
            // identifier, whichever case built the model.
            model.userComponents = ixsavo.model.Maybe<string>.of(info.designationId);
            return model;
        }

        static CrossSectionShapeModel shapeModelOf(ShapeInfo info)
        {
            switch (info)
            {
                case IBeamSectionInfo w:
                    // Top and bottom take the same flange values, so the I-beam model is symmetric
                    // about its depth.
                    return new IBeamCrossSectionModel { totalHeight = w.Depth, middleSectionThickness = w.WebThickness, topSectionLength = w.FlangeWidth, topSectionThickness = w.FlangeThickness, bottomSectionLength = w.FlangeWidth, bottomSectionThickness = w.FlangeThickness };
                case CChannelSectionInfo c:
                    return new CChannelCrossSectionModel { totalHeight = c.Depth, middleSectionThickness = c.WebThickness, topSectionLength = c.FlangeWidth, topSectionThickness = c.FlangeThickness, bottomSectionLength = c.FlangeWidth, bottomSectionThickness = c.FlangeThickness };
                case TBeamSectionInfo t:
                    // Only a top flange is set for a T section.
                    return new TBeamCrossSectionModel { totalHeight = t.Depth, middleSectionThickness = t.WebThickness, topSectionLength = t.FlangeWidth, topSectionThickness = t.FlangeThickness };
                case AngleWebFlangeSectionInfo l:
                    value_with_units legThickness = l.getValue(beamer.model.db.shape_property_key.thickness);
                    // The row has a single thickness, so both legs share it; height becomes the
                    // long leg and width the short one.
                    return new AngleCrossSectionModel { longLegLength = l.Height, longLegThickness = legThickness, shortLegLength = l.Width, shortLegThickness = legThickness };
                case RoundPipeSectionInfo p:
                    return new RoundPipeCrossSectionModel { outerDiameter = p.OutsideDiameter, innerDiameter = p.InsideDiameter };
                case RectangularPipeFlangeSectionInfo r:
                    // One wall thickness serves both the horizontal and vertical walls.
                    return new RectangularPipeCrossSectionModel { totalHeight = r.Height, totalWidth = r.Width, horizontalWallThickness = r.WallThickness, verticalWallThickness = r.WallThickness };
                case SolidRoundSectionInfo s:
                    return new RoundSolidCrossSectionModel { diameter = s.diameter };
                case RectangularSolidSectionInfo b:
                    return new RectangularSolidCrossSectionModel { height = b.Height, width = b.Width };
                default:
                    // A null info also reaches this case, and the message then shows an empty
                    // section type.
                    throw new ArgumentException($"No shape model for a {info?.sectionType} section");
            }
        }
    }
}
