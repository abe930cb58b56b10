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

        public static void setCustomMomentOfInertia(BeamAnalysisModel design, value_with_units value) {
            design.writeCustomMomentOfInertia(value);
        }
        public static void setCustomArea(BeamAnalysisModel design, value_with_units value) {
            design.writeCustomArea(value);
        }
        public static void setSectionInfo(IBeamSetupModel design, ShapeInfo info, int degreesClockwise, LightweightUserUnitsFacade userUnits) {
            var props = beamer.util.CrossSectionHelper.getCrossSectionPropertyResultsFromInformationBasic(info, degreesClockwise, userUnits);
            design.writeCrossSectionAndProps(DesignationCrossSectionModel.from_info_basic(info, degreesClockwise, userUnits), props);
        }
    }
}
