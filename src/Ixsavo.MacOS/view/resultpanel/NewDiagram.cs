using System;
using System.Linq;
using jalrofen.app;
using jalrofen.numerics;
using ixsavo.model.equations;
using ixsavo.model.plots;
using ixsavo.model.solver;
using ixsavo.view.design.controller;

namespace ixsavo.model.calculation.diagrams.new_diagram
{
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
}
