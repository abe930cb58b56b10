/*
 * Carries cross-section calculation results for the design view: rasterized section paths, the
 * wrapper's dimensions and the minimum beam length. Its properties are setter-only. As a struct it
 * is copied on assignment, and a default instance has a null path array.
 */
using beamer.model.render;
using jalrofen.vectors;
using jalrofen.numerics;

namespace ixsavo.view.design
{
    internal struct cross_section_calc_state
    {
        public rasterized_path[] maybeViewRasterizedCrossSection
        {
            set { _maybeViewRasterizedCrossSection = value; }
        }
        public Vector sectionWrapperDimensions
        {
            set { _sectionWrapperDimensions = value; }
        }
        public value_with_units minimumBeamLength
        {
            set { _minimumBeamLength = value; }
        }
        private rasterized_path[] _maybeViewRasterizedCrossSection;
        private Vector _sectionWrapperDimensions;
        private value_with_units _minimumBeamLength;
    }
}
