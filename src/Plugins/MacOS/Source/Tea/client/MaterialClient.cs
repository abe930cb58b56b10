/*
 * MaterialApi.loadSync has an empty body. MaterialClient.applyShapeInfo forwards unchanged to
 * ApplyCrossSectionService.applyShapeInfo, which writes the shape's section and its computed
 * properties into the design.
 */
using jalrofen.config;
using beamer.crosssection.info;
using beamer.model.design;
using beamer.model.material;
using jalrofen.numerics;
using ixsavo.model.design;
using ixsavo.view.client.dao;

namespace ixsavo.view.client
{
    static class MaterialApi {
        public static void loadSync() {
        }
    }

    static class MaterialClient
    {
        public static void applyShapeInfo(IBeamSetupModel design, ShapeInfo shapeInfo, int degreesClockwise, LightweightUserUnitsFacade userUnits)
        {
            ApplyCrossSectionService.applyShapeInfo(design, shapeInfo, degreesClockwise, userUnits);
        }
    }
}
