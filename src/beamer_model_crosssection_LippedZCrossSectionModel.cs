using jalrofen.config;
using jalrofen.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection {

	partial class LippedZCrossSectionModel : CrossSectionShapeModel {

        public value_with_units depth;

        public value_with_units thickness;

        public value_with_units top_flange_width;

        public value_with_units bottom_flange_width;

        public value_with_units lip_length;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void init(LightweightUserUnitsFacade units) {}

        public override string renderHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get { return db.SectionTypes.lipped_z; }
		}
	}
}
