/*
 * Holds the layout and drawing services it is given through two write-only properties. The
 * parameterless constructor sets neither, so both stay null until assigned.
 */
using jalrofen.config;
using jalrofen.drawing;
using beamer.common.render;
using jalrofen.numerics;
using jalrofen.vectors;
using System.Runtime.CompilerServices;
using beamer.model.calculation;

namespace beamer.view.render {
    class SectionRenderingService {

        SectionLayoutService _transformer;

        SectionDrawingService _drawer;

        public SectionLayoutService transformer { [MethodImpl(MethodImplOptions.NoInlining)] set { _transformer = value; } }

        public SectionDrawingService drawer { [MethodImpl(MethodImplOptions.NoInlining)] set { _drawer = value; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SectionRenderingService() {
        }
    }
}
