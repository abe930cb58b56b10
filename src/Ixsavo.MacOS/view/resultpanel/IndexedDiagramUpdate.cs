using System;
using System.Linq;
using jalrofen.app;
using jalrofen.config;
using jalrofen.numerics;

namespace ixsavo.model.calculation.diagrams.new_diagram
{
	/// <summary>Puts a worked-out diagram on a page: its ranges, and the labels of their largest values and of the limit in the user's units and the notation.</summary>
	internal static class IndexedDiagramUpdate
	{
		public static void process(indexed_diagram d, chart_diagram diagram, LightweightUserUnitsFacade userUnits, number_display_formatting notation)
		{
			diagram.name = d.name;
			diagram.ranges = d.variable_ranges;
			diagram.scale = d.scale;
			diagram.labels = d.variable_ranges.Select(r => r.y.Length == 0 ? "" : userUnits.format(r.y.OrderByDescending(Math.Abs).First(), r.type, notation, false)).ToArray();
			diagram.limitLabel = d.limit is double l && d.variable_ranges.Length > 0 ? userUnits.format(l, d.variable_ranges[0].type, notation, false) : null;
		}
	}
}
