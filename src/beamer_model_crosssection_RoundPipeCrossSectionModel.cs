using jalrofen.config;
using jalrofen.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection {

	partial class RoundPipeCrossSectionModel : CrossSectionShapeModel {

        public value_with_units outerDiameter;

        public value_with_units innerDiameter;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void init(LightweightUserUnitsFacade units) {}

        public override string renderHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get { return db.SectionTypes.round_pipe; }
		}

	}
}
