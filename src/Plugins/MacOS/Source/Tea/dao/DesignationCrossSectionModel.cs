using beamer.crosssection.info;
using jalrofen.config;
using ixsavo.model.design;

namespace jalrofen.beamer.model.designation
{
    /// <summary>A library section as a design keeps it: its designations and how far it is turned.</summary>
    static class DesignationCrossSectionModel
    {
        public static geometry_model from_info_basic(ShapeInfo info, int degreesClockwise, LightweightUserUnitsFacade units) => new geometry_model {
            renderHint = global::beamer.util.CrossSectionHelper.shapeModelFor(info).renderHint,
            reference = new cross_section_reference {
                designationId = info.designationId,
                designationSI = info.designationSI,
                designationUS = info.designationUS,
                designationEU = info.designationEU,
                rotation = degreesClockwise,
            },
        };
    }
}
