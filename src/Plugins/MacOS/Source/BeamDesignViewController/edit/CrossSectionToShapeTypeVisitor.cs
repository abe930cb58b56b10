using System.Collections.Generic;
using jalrofen.config;
using jalrofen.view.math;
using beamer.model.geometry;

namespace beamer.model.crosssection
{
    /// <summary>Turns a section's shape model into the shape the design draws and computes from: a polygon of its outline paths.</summary>
    class CrossSectionToShapeTypeVisitor
    {
        /// <summary>The points the section's view marks across it (the view's own list).</summary>
        public readonly List<ICoordinatesNonModel> intersectVectors;
        public readonly LightweightUserUnitsFacade userUnits;
        /// <summary>The polygon of the shape last visited.</summary>
        public PolygonModel lowLevelModel;

        public CrossSectionToShapeTypeVisitor(List<ICoordinatesNonModel> intersectVectors, LightweightUserUnitsFacade userUnits)
        {
            this.intersectVectors = intersectVectors;
            this.userUnits = userUnits;
        }

        public void visit(CrossSectionShapeModel shape)
        {
            lowLevelModel = new PolygonModel { renderHint = shape.renderHint, paths = shape.getPaths() };
        }
    }
}
