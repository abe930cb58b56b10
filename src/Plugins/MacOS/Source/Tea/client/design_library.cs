using System;
using System.Linq;
using jalrofen.app;
using beamer.crosssection.info;
using ixsavo.model;

namespace beamer.model.crosssection
{
    /// <summary>The sections a design can start from.</summary>
    static class design_library
    {
        static readonly Func<CrossSectionShapeModel>[] shapeModels = {
            () => new IBeamCrossSectionModel(), () => new CChannelCrossSectionModel(), () => new TBeamCrossSectionModel(),
            () => new AngleCrossSectionModel(), () => new LippedAngleCrossSectionModel(), () => new LippedCChannelCrossSectionModel(),
            () => new LippedZCrossSectionModel(), () => new RectangularPipeCrossSectionModel(), () => new RectangularSolidCrossSectionModel(),
            () => new RoundPipeCrossSectionModel(), () => new RoundSolidCrossSectionModel(),
        };

        /// <summary>The custom section of that kind (its render hint) with its default dimensions in the user's units; null for an unknown kind.</summary>
        public static CrossSectionShapeModel try_get_cross_section_template(string renderHint)
        {
            foreach (var make in shapeModels) {
                var model = make();
                if (model.renderHint != renderHint) continue;
                model.init(default(user_context).units);
                return model;
            }
            return null;
        }

        /// <summary>The library section of that designation id (ShapeInfo.designationId), if the section database has it.</summary>
        public static Maybe<ShapeInfo> try_get_designation_shape_info(string designationId)
        {
            beamer.view.services.CrossSectionApi.loadSync(); // the section tables, read once
            return Maybe<ShapeInfo>.of(beamer.db.SectionSearchService.instance?.dataServices?.SectionInfoDatabaseService?.all?.FirstOrDefault(s => s.designationId == designationId));
        }
    }
}
