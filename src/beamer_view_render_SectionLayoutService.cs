/*
 * Keeps a SectionDrawingService handed in through a write-only property. The constructor takes no
 * arguments, so the drawer stays null until it is set.
 */
using beamer.common.render;
using jalrofen.drawing;
using jalrofen.geometry;
using jalrofen.numerics;
using jalrofen.vectors;
using System.Runtime.CompilerServices;

namespace beamer.view.render {
    class SectionLayoutService {

        private SectionDrawingService _drawer;

        public SectionDrawingService drawer {
            [MethodImpl(MethodImplOptions.NoInlining)] set { _drawer = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SectionLayoutService() {}
    }
}
