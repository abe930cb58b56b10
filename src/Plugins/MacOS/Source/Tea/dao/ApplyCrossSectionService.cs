/*
 * Writes cross sections and their properties into designs. applyShapeInfo goes through
 * setSectionInfo, which computes the shape's properties at the rotation and writes a designation
 * section built from the same shape and rotation together with them. The two setCrossSection
 * overloads are chosen by the section's static type. A persisted section model is written with its
 * rotation through writeCrossSection, while a geometry_model section is rebuilt with the given
 * properties. Custom inertia and area writes pass straight to the design.
 */
using beamer.crosssection.info;
using beamer.model.design;
using beamer.util;
using jalrofen.beamer.model.designation;
using jalrofen.config;
using jalrofen.numerics;
using ixsavo.model.design;
using beamer.model.crosssection;
using beamer.model.calculation;


namespace ixsavo.view.client.dao
{
    static class ApplyCrossSectionService
    {
        public static void applyShapeInfo(IBeamSetupModel design, ShapeInfo shapeInfo, int degreesClockwise, LightweightUserUnitsFacade userUnits)
        {
            CrossSectionModelHelper.setSectionInfo(design, shapeInfo, degreesClockwise, userUnits);
        }
    }

    static class CrossSectionModelHelper
    {
        public static void setCrossSection(BeamAnalysisModel design, PersistedCrossSectionModel crossSection, LightweightUserUnitsFacade userUnits, int rotation, computed_shape_property_results props) {
            design.writeCrossSection(crossSection, rotation, userUnits);
        }

        /// <summary>The design's section (as it keeps it) with the given properties: its moment of inertia and area are the computed ones, turned by rotation.</summary>
        public static void setCrossSection(BeamAnalysisModel design, geometry_model crossSection, LightweightUserUnitsFacade userUnits, int rotation, computed_shape_property_results props) {
            // Does nothing for a design that is not a BeamAnalysisFile, or for a null section.
            if(!(design is BeamAnalysisFile file) || crossSection == null) return;
            var reference = crossSection.reference;
            // The reference is a nullable struct, so Value yields a copy: the rotation is set on
            // the copy and assigned back, since otherwise the change would be lost.
            if(reference != null) {
                var turned = reference.Value;
                turned.rotation = rotation;
                reference = turned;
            }
            // The with expression copies the section, so the original object keeps its old values.
            // For example, properties with a total Ix of 300 and an area of 12 give a new section
            // with inertia 300 and area 12, tagged MomentOfInertia and Area.
            file.crossSection = crossSection with {
                reference = reference,
                momentOfInertia = new value_with_units(props.total.Ix, MeasurementType.MomentOfInertia),
                area = new value_with_units(props.area_props.area, MeasurementType.Area),
            };
        }

        public static void setCustomMomentOfInertia(BeamAnalysisModel design, value_with_units value) {
            design.writeCustomMomentOfInertia(value);
        }
        public static void setCustomArea(BeamAnalysisModel design, value_with_units value) {
            design.writeCustomArea(value);
        }
        public static void setSectionInfo(IBeamSetupModel design, ShapeInfo info, int degreesClockwise, LightweightUserUnitsFacade userUnits) {
            // Properties are computed before the write, so the section and its properties come
            // from the same shape, rotation and units.
            var props = beamer.util.CrossSectionHelper.getCrossSectionPropertyResultsFromInformationBasic(info, degreesClockwise, userUnits);
            design.writeCrossSectionAndProps(DesignationCrossSectionModel.from_info_basic(info, degreesClockwise, userUnits), props);
        }
    }
}
