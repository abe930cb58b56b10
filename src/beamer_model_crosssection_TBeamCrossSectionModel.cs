using jalrofen.config;
using jalrofen.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection {

	partial class TBeamCrossSectionModel : CrossSectionShapeModel {

        public value_with_units totalHeight;

        public value_with_units middleSectionThickness;

        public value_with_units topSectionLength;

        public value_with_units topSectionThickness;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void init(LightweightUserUnitsFacade units) {}

        public override string renderHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get { return db.SectionTypes.t_beam; }
		}
	}
}
