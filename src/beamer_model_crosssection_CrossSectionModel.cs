using beamer.model.material;
using jalrofen.config;
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection
{
	abstract class CrossSectionShapeModel
	{

		internal const double DefaultModelThickness = 0.15;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract void init(LightweightUserUnitsFacade units);

		public abstract string renderHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract double[] getThicknesses();


		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract ShapeSelector getCategory();

	}
}
