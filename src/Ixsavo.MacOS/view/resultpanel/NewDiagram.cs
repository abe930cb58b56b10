using System;
using System.Linq;
using jalrofen.app;
using jalrofen.config;
using jalrofen.numerics;
using ixsavo.model.equations;
using ixsavo.model.plots;
using ixsavo.model.solver;
using ixsavo.view.design.controller;

namespace ixsavo.model.calculation.diagrams.new_diagram
{
	/// <summary>One range of a diagram, [left, right] along the beam (or over the section's height): its places x, its values y (internal units) and what y measures.</summary>
	internal record variable_range(double left, double right, double[] x, double[] y, MeasurementType type);

	/// <summary>A diagram worked out from the results: the variable's name, its ranges, its limit (the largest |y| allowed, if any) and the |y| it is scaled to.</summary>
	internal class indexed_diagram
	{
		public string name;
		public variable_range[] variable_ranges = new variable_range[0];
		public double? limit;
		public double scale;
	}

	/// <summary>What a result page draws: its diagram, and the labels of each range's largest value and of the limit, in the user's units.</summary>
	internal class chart_diagram
	{
		public string name;
		public variable_range[] ranges = new variable_range[0];
		public double scale;
		public string[] labels = new string[0];
		public string limitLabel;
		/// <summary>The places the ranges span (internal units).</summary>
		public (double left, double right) extent => ranges.Length == 0 ? (0, 0) : (ranges.Min(r => r.left), ranges.Max(r => r.right));
	}

	/// <summary>Builds a result page's diagram: NewDiagram.variable_name(name).shear_diagram(...) and the like.</summary>
	internal static class NewDiagram
	{
		public static builder variable_name(string name) => new builder(name);

		internal class builder
		{
			readonly string name;
			public builder(string name) { this.name = name; }

			/// <summary>The shear, range by range from the equations (at the places of the shear curve), scaled to the larger of it and its limit curve, times the exaggeration.</summary>
			public indexed_diagram shear_diagram(variable_plot sx, variable_plot limits, variable_plot mx, variable_plot limitm, (SubProblem, EquationPartition)[] eqSys, double exaggerationCoefficient) =>
				along_beam(sx, limits, eqSys, e => e.shearAt, MeasurementType.Force, exaggerationCoefficient);

			/// <summary>The moment, range by range from the equations (at the places of the moment curve), scaled to the larger of it and its limit curve.</summary>
			public indexed_diagram moment_diagram(variable_plot sx, variable_plot limits, variable_plot mx, variable_plot limitm, (SubProblem, EquationPartition)[] eqSys) =>
				along_beam(mx, limitm, eqSys, e => e.momentAt, MeasurementType.Moment, 1);

			/// <summary>The deflection, range by range from the equations (at the places of the shear curve).</summary>
			public indexed_diagram deflection_diagram(variable_plot max_sx, variable_plot limits, variable_plot max_mx, variable_plot limitm, (SubProblem, EquationPartition)[] eqSys) =>
				along_beam(max_sx, null, eqSys, e => e.deflectionAt, MeasurementType.Length, 1);

			/// <summary>The slope, range by range from the equations (at the places of the shear curve).</summary>
			public indexed_diagram slope_diagram(variable_plot sx, (SubProblem, EquationPartition)[] eqSys) =>
				along_beam(sx, null, eqSys, e => e.slopeAt, MeasurementType.Dimensionless, 1);

			/// <summary>The section's normal (or, with shear, shear) stresses over its height at the ruler, largest and smallest; scaled to them and their envelopes, limited by the strength.</summary>
			public indexed_diagram internal_stress_diagram(internal_stress_vertical_plots? sp, max_internal_stress_vertical_plots? max_sp, limit_plot_vectors? limit, bool shear = false)
			{
				var s = sp.GetValueOrDefault();
				var m = max_sp.GetValueOrDefault();
				var curves = shear ? new[] { s.max_shear_stress, s.min_shear_stress } : new[] { s.max_normal_stress, s.min_normal_stress };
				var envelopes = max_sp == null ? new plot_model[0] : shear ? new[] { m.crossSectionShearStressProfile } : new[] { m.crossSectionNormalStressProfileNeg, m.crossSectionNormalStressProfilePos };
				var ranges = curves.Where(c => c.x != null && c.y != null && c.x.Count > 0).Select(c =>
				{
					double[] x = c.x.ToDoubleArray(), y = c.y.ToDoubleArray();
					return new variable_range(x.Min(), x.Max(), x, y, MeasurementType.Pressure);
				}).ToArray();
				var strength = (shear ? limit?.shearStrength : limit?.bendingStrength)?.ToDoubleArray();
				return new indexed_diagram
				{
					name = name,
					variable_ranges = ranges,
					limit = strength?.Length > 0 ? strength.Max(Math.Abs) : null,
					scale = ranges.Select(r => maxAbs(r.y)).Concat(envelopes.Select(e => maxAbs(e.y?.ToDoubleArray()))).DefaultIfEmpty(0).Max(),
				};
			}

			indexed_diagram along_beam(variable_plot places, variable_plot limit, (SubProblem, EquationPartition)[] eqSys, Func<coefficient_equations, Func<double, NumericValue>> pick, MeasurementType type, double exaggeration)
			{
				var xs = places?.plot.x?.ToDoubleArray() ?? new double[0];
				var ranges = (eqSys ?? new (SubProblem, EquationPartition)[0]).Select(r =>
				{
					double l = r.Item2.left.value, rt = r.Item2.right.value;
					var x = xs.Where(v => v >= l && v <= rt).Append(l).Append(rt).Distinct().OrderBy(v => v).ToArray();
					var f = pick(r.Item2.aggregate);
					return new variable_range(l, rt, x, x.Select(v => f(v).Cleaned).ToArray(), type);
				}).ToArray();
				var scale = Math.Max(ranges.Select(r => maxAbs(r.y)).DefaultIfEmpty(0).Max(), maxAbs(limit?.plot.y?.ToDoubleArray()));
				return new indexed_diagram { name = name, variable_ranges = ranges, scale = exaggeration * scale };
			}

			static double maxAbs(double[] y) => y == null || y.Length == 0 ? 0 : y.Max(Math.Abs);
		}
	}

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

	/// <summary>Where a diagram's ranges end and its values there, in the user's units.</summary>
	internal static class ChartVariableLimits
	{
		public static (double[] limitPositions, double[] values) compute_positions_and_values(variable_range[] ranges, LightweightUserUnitsFacade userUnits)
		{
			var ends = ranges.Where(r => r.y.Length > 0).SelectMany(r => new[] { (x: r.left, y: r.y[0], r.type), (x: r.right, y: r.y[^1], r.type) }).ToArray();
			return (ends.Select(e => userUnits.displayValue(e.x, MeasurementType.Length, false)).ToArray(), ends.Select(e => userUnits.displayValue(e.y, e.type, false)).ToArray());
		}
	}

	/// <summary>Readings put on a diagram: a ruler's place along the beam becomes its x on the page.</summary>
	internal static class diagram_transforms
	{
		public static horizontal_pointer_results apply(Func<double, double> coord_transform, horizontal_pointer_results pointer) => pointer with { x = coord_transform(pointer.x) };
	}
}

namespace ixsavo.model.calculation.diagrams.new_diagram
{
	/// <summary>A stress of the section as the pages name it: its normal (bending) variable, and the name the user reads for it.</summary>
	internal record section_stress(stress_variable normal_variable);
	internal record stress_variable(string user_value);

	static class max_internal_stress_variables
	{
		extension(max_internal_stress_vertical_plots? plots)
		{
			/// <summary>The largest bending stresses, at the section's top and bottom fibres.</summary>
			public section_stress max_top_bending => new(new("top bending stress"));
			public section_stress max_bottom_bending => new(new("bottom bending stress"));
		}
	}
}
