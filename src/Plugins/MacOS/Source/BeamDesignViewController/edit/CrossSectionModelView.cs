using System.Collections.Generic;
using beamer.model.crosssection;
using jalrofen.view;
using jalrofen.view.math;

namespace ixsavo.view.design.crosssectioncard
{
    /// <summary>The view of a design's section: its shape model and the points it marks across it.</summary>
    class CrossSectionModelView : APortableView
    {
        public CrossSectionShapeModel model;
        public readonly List<ICoordinatesNonModel> intersectVectors = new List<ICoordinatesNonModel>();
    }
}
