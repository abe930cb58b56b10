using dag.algorithms.computational_geometry;
using dag.algorithms.unit_conversion;
using dag.collections;
using jalrofen.drawing;
using jalrofen.numerics;
using beamer.model.xsection;

namespace beamer.model.render
{
	/// <summary>
	/// A struct, so assignment copies it. Setting path on a copy leaves the original unchanged,
	/// although both copies still share the same arrays.
	/// </summary>
	struct rasterized_path
	{
		point[] _path;
		int[] _maybeIndexMapping;

		point[][] _rows;

		public point[] path
		{
			get { return _path; }
			set
			{
				_path = value;
			}
		}
		public int[] maybeIndexMapping
		{
			get { return _maybeIndexMapping; }
			set
			{
				_maybeIndexMapping = value;
			}
		}

		/// <summary>The points where the path crosses each scanned row, one array per row.</summary>
		public point[][] rows
		{
			// An unset value reads as an empty jagged array, so a default instance can be iterated
			// without null checks.
			get { return _rows ?? new point[0][]; }
			set { _rows = value; }
		}

		/// <summary>The points of the path.</summary>
		public point[] points => _path ?? new point[0];
	}
}
