/*
 * Cross section state for the design view: a rasterized outline, its wrapper dimensions and the
 * minimum beam length.
 */
using beamer.model.render;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.vectors;

namespace ixsavo.view.design
{
    internal struct cross_section_calc_state
    {
        /// <summary>
        /// Nullable: null when no rasterized section is held.
        /// </summary>
        public (rasterized_path[], (point, point)[])? maybeViewRasterizedCrossSection { get; set; }
        public Vector sectionWrapperDimensions { get; set; }
        public value_with_units minimumBeamLength { get; set; }
    }
}
