using jalrofen.config;
using jalrofen.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection {

	partial class RectangularPipeCrossSectionModel : CrossSectionShapeModel {

        public value_with_units totalHeight;

        public value_with_units totalWidth;

        public value_with_units horizontalWallThickness;

        public value_with_units verticalWallThickness;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void init(LightweightUserUnitsFacade units) {}

        public override string renderHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get { return db.SectionTypes.rectangular_pipe; }
		}
	}

}
