using System.Collections.Generic;
using System.Linq;
using beamer.model.crosssection;
using ixsavo.model.design;
using jalrofen.view;
using jalrofen.view.math;

namespace ixsavo.view.design.crosssectioncard
{
    /// <summary>The view of a design's section: its shape model and the points it marks across it.</summary>
    class CrossSectionModelView : APortableView
    {
        public CrossSectionShapeModel model;
        public readonly List<ICoordinatesNonModel> intersectVectors = new List<ICoordinatesNonModel>();

        // The shape of each section revision stored from the editor, by revision (a copy: the editor edits its shape in place).
        readonly Dictionary<string, CrossSectionShapeModel> revisions = new Dictionary<string, CrossSectionShapeModel>();

        /// <summary>Keeps the shape as the one of the section revision.</summary>
        public void keep(string revision, CrossSectionShapeModel shape) => revisions[revision] = shape.copy();

        /// <summary>The model becomes the shape kept for the section's revision, or the library's shape of the designation (a library section), unless it has that outline already;
        /// none when neither is at hand (no other section's shape stands for it).</summary>
        public void show(PersistedCrossSectionModel section, string designation)
        {
            var shape = designation == null ? null : design_library.try_get_designation_shape_info(designation).flatMap(info => ixsavo.model.Maybe<CrossSectionShapeModel>.of(beamer.util.CrossSectionHelper.shapeModelFor(info))).orNull();
            if (shape == null && (section?.revision == null || !revisions.TryGetValue(section.revision, out shape))) { model = null; return; }
            if (model == null || !shape.getPaths().SelectMany(p => p).SequenceEqual(model.getPaths().SelectMany(p => p))) model = shape.copy();
        }
    }
}
