using jalrofen.config;
using jalrofen.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection {

	partial class RectangularSolidCrossSectionModel : CrossSectionShapeModel {

        public value_with_units height;

        public value_with_units width;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void init(LightweightUserUnitsFacade units) {}

        public override string renderHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get { return db.SectionTypes.rectangular_solid; }
		}
	}

}
