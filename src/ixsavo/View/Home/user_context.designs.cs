using System.Collections.Generic;
using System.Linq;
using jalrofen.core.app;
using ixsavo.model.design;
using beamer.model.crosssection;
using beamer.model.db;

namespace jalrofen.app
{
    // The user's saved designs and sections, the working section dimensions and the design the editor opens next:
    // one set for the app, whichever copy of the context reads them.
    internal partial struct user_context
    {
        static List<BeamAnalysisModel> s_beamModels;
        static List<PersistedCrossSectionModel> s_sectionModels;
        static readonly section_preferences s_preferencesSection = new section_preferences();
        static BeamAnalysisModel s_designStateSnapshotModel;
        static string s_editModelMaterialName;

        public section_preferences preferences_section => s_preferencesSection;

        // The saved designs, the latest written first, read from the store on first use.
        public List<BeamAnalysisModel> BeamModels
        {
            get
            {
                var service = PersistenceService.Default;
                return s_beamModels ??= service.listAllKeysSortedByTime(this, AppPersistenceService.designCollection)
                    .Select(id => service.ModelFileIO.get(id)).Where(m => m.hasOption).Select(m => m.option).ToList();
            }
        }

        // The sections of the saved designs, read from the store on first use.
        public List<PersistedCrossSectionModel> SectionModels
        {
            get
            {
                var service = PersistenceService.Default;
                return s_sectionModels ??= service.listAllKeysSortedByTime(this, AppPersistenceService.sectionCollection)
                    .Select(id => service.SectionFileIO.get(id)).Where(m => m.hasOption).Select(m => m.option).ToList();
            }
        }

        // Puts the design first among the user's designs, in place of one with its id.
        public void RememberModel(BeamAnalysisModel model)
        {
            BeamModels.RemoveAll(m => m == model || (m.modelId != null && m.modelId == model.modelId));
            BeamModels.Insert(0, model);
        }

        // The design the editor opens next (null: a blank one).
        public void setDesignStateSnapshotModel(BeamAnalysisModel model)
        {
            s_designStateSnapshotModel = model;
        }

        // The material of the design being edited.
        public void setEditModelMaterialName(string materialName)
        {
            s_editModelMaterialName = materialName;
        }
    }

    // The dimensions (m) the section templates start from: the ones the user last worked with for each shape.
    internal class section_preferences
    {
        public double ushape_workingFlangeWidth;
        public double ushape_workingFlangeThickness;
        public double ushape_workingWebDepth;
        public double ushape_workingWebThickness;
        public double ishape_workingFlangeWidth;
        public double ishape_workingFlangeThickness;
        public double ishape_workingWebDepth;
        public double ishape_workingWebThickness;
        public double tbeam_workingFlangeWidth;
        public double tbeam_workingFlangeThickness;
        public double tbeam_workingWebDepth;
        public double tbeam_workingWebThickness;
        public double circle_workingOuterDiameter;
        public double circle_workingWallThickness;

        // The working dimensions start as the section templates' own.
        public section_preferences()
        {
            var u = (CChannelCrossSectionModel)design_library.try_get_cross_section_template(SectionTypes.c_channel);
            (ushape_workingFlangeWidth, ushape_workingFlangeThickness, ushape_workingWebDepth, ushape_workingWebThickness) = (u.topSectionLength.value, u.topSectionThickness.value, u.totalHeight.value, u.middleSectionThickness.value);
            var i = (IBeamCrossSectionModel)design_library.try_get_cross_section_template(SectionTypes.i_beam);
            (ishape_workingFlangeWidth, ishape_workingFlangeThickness, ishape_workingWebDepth, ishape_workingWebThickness) = (i.topSectionLength.value, i.topSectionThickness.value, i.totalHeight.value, i.middleSectionThickness.value);
            var t = (TBeamCrossSectionModel)design_library.try_get_cross_section_template(SectionTypes.t_beam);
            (tbeam_workingFlangeWidth, tbeam_workingFlangeThickness, tbeam_workingWebDepth, tbeam_workingWebThickness) = (t.topSectionLength.value, t.topSectionThickness.value, t.totalHeight.value, t.middleSectionThickness.value);
            var c = (RoundPipeCrossSectionModel)design_library.try_get_cross_section_template(SectionTypes.round_pipe);
            (circle_workingOuterDiameter, circle_workingWallThickness) = (c.outerDiameter.value, (c.outerDiameter.value - c.innerDiameter.value) / 2);
        }
    }
}
