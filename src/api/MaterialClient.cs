/*
 * Offers a static entry point that takes a beam setup model, shape info, a clockwise rotation in
 * degrees and user unit settings; as shown, its body runs no statements.
 */
using jalrofen.app;
using ixsavo.controllers;
using beamer.model.material;
using ixsavo.model.material;
using jalrofen.util;
using ixsavo.model.design;
using jalrofen.config;
using jalrofen.utils;
using jalrofen.drawing;
using beamer.crosssection;
using beamer.crosssection.info;
using beamer.analysis;

namespace ixtaro.ixsavo.view.client
{
    static class MaterialClient
    {
        public static void applyShapeInfo(IBeamSetupModel design, ShapeInfo shapeInfo, int degreesClockwise, LightweightUserUnitsFacade userUnits) 
        {
            
        }
    }
}
