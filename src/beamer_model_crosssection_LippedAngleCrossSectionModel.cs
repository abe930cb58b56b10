using jalrofen.config;
using jalrofen.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection {

	partial class LippedAngleCrossSectionModel : CrossSectionShapeModel {

        public value_with_units short_leg_length;

        public value_with_units lip_length;

        public value_with_units long_leg_length;

        public value_with_units thickness;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void init(LightweightUserUnitsFacade units) { }

        public override string renderHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get { return db.SectionTypes.lipped_angle; }
		}
	}

}
