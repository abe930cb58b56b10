using jalrofen.config;
using jalrofen.numerics;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection {

	partial class AngleCrossSectionModel: CrossSectionShapeModel {

		public value_with_units shortLegLength;

		public value_with_units shortLegThickness;

		public value_with_units longLegLength;

		public value_with_units longLegThickness;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void init(LightweightUserUnitsFacade units) {
		}

		public override string renderHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get { return db.SectionTypes.angle; }
		}
	}

}
