using System;
using System.Linq;

namespace ixsavo.view.design.diagrams
{
	/// <summary>
	/// The values a PlotView draws (internal units): y at the places x (along the beam when usesXAxis, else at
	/// their indices), drawn below the axis when inverted; with its limit and the symbol that names it. Empty: no plot.
	/// </summary>
	class PlotData
	{
		public readonly bool inverted;
		public readonly bool usesXAxis;
		public readonly decimal[] x;
		public readonly decimal[] y;
		public readonly decimal? limit;
		public readonly string symbol;

		public PlotData()
		{
		}

		public PlotData(bool inverted, bool usesXAxis, decimal[] x, decimal[] y)
		{
			this.inverted = inverted;
			this.usesXAxis = usesXAxis;
			this.x = x;
			this.y = y;
		}

		PlotData(PlotData d, decimal[] y, decimal? limit, string symbol) : this(d.inverted, d.usesXAxis, d.x, y)
		{
			this.limit = limit;
			this.symbol = symbol;
		}

		public bool isEmpty => y == null || y.Length < 2;

		/// <summary>These places with the values y, the limit they are checked against and the symbol of the quantity.</summary>
		public PlotData withLabels(decimal[] y, decimal? limit, string symbol) => new PlotData(this, y, limit, symbol);

		/// <summary>The places the values stand at: x along the beam, else their indices.</summary>
		public double[] places => usesXAxis && x != null ? x.Select(v => (double)v).ToArray() : Enumerable.Range(0, y?.Length ?? 0).Select(i => (double)i).ToArray();
	}
}
