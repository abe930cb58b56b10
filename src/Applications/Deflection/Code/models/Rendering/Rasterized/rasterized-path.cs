using dag.algorithms.computational_geometry;
using dag.algorithms.unit_conversion;
using dag.collections;
using jalrofen.drawing;
using jalrofen.numerics;
using beamer.model.xsection;

namespace beamer.model.render
{
	struct rasterized_path
	{
		point[] _path;
		int[] _maybeIndexMapping;

		public point[] path
		{
			set
			{
			}
		}
		public int[] maybeIndexMapping
		{
			set
			{
			}
		}
	}
}
