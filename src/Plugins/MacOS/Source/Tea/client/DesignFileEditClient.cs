/*
 * Edits a loaded design in place: each method loads the design at the revision given as the
 * tuple's second element and changes that copy, storing nothing itself. setCrossSection applies a
 * library shape with a rotation, setCrossSectionFromTemplate sets the template named by a render
 * hint, and setMaterial applies a material record in the user's units.
 */
using System;
using System.Linq;
using beamer.crosssection.info;
using beamer.model.crosssection;
using beamer.model.material;
using jalrofen.app;
using jalrofen.config;
using jalrofen.numerics;
using ixsavo.model.design;
using ixsavo.view.client.dao;

namespace ixsavo.view.client
{
    static class DesignFileEditClient
    {
        public static void setCrossSection(PersistenceService persistence, user_context userContext, (string collection, string identifier) designId, ShapeInfo shape, int degreesClockwise)
        {
            // Convert.ToInt32 parses the revision string, so a non-numeric one throws before
            // anything is loaded.
            var file = (BeamAnalysisFile)persistence.getModelWithIdAndRevision(designId.collection, Convert.ToInt32(designId.identifier), userContext);
            ApplyCrossSectionService.applyShapeInfo(file, shape, degreesClockwise, userContext.units);
        }

        public static void setCrossSectionFromTemplate(PersistenceService persistence, user_context userContext, (string collection, string identifier) designId, string renderHint)
        {
            var designFile = (BeamAnalysisFile)persistence.getModelWithIdAndRevision(designId.collection, Convert.ToInt32(designId.identifier), userContext);
            var temp = design_library.try_get_cross_section_template(renderHint);
            // An unknown render hint throws before the loaded design is changed.
            if(temp == null) {
                throw new Exception("TODO this case should be removed from CustomCrossSectionModel and treated as UNKNOWN_MODEL_VARIANT.");
            }
            designFile.setCrossSection(temp);
        }

        public static void setMaterial(PersistenceService persistence, user_context userContext, (string collection, string identifier) designId, material_db_record material)
        {
            var designFile = (BeamAnalysisFile)persistence.getModelWithIdAndRevision(designId.collection, Convert.ToInt32(designId.identifier), userContext);
            designFile.applyMaterial(material, userContext.units);
        }
    }
}
