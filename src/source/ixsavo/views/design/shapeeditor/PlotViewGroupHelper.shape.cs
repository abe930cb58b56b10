using System;
using System.Linq;
using jalrofen.numerics;
using jalrofen.vectors;
using ixsavo.view.design.diagrams;
using PlotView = ixsavo.view.design.diagrams.PlotView;

namespace ixsavo.view.design.editor.diagrams.components
{
	/// <summary>A group of stress plots over the section's height: its caption, range and unit, where they stand, and its plots with their limit lines.</summary>
	partial class PlotViewGroupHelper
	{
		public string titleText;
		public value_with_units rangeMin, rangeMax, rangeMin_notNeg, rangeMax_notNeg, rangeMin_notPos, rangeMax_notPos;
		public string unitName;
		/// <summary>Where the caption and the range captions stand.</summary>
		public Vector titleOrigin, rangeOrigin;

		public void absTitle(Vector at) => titleOrigin = at;
		public void rangeAbsBottom(Vector at) => rangeOrigin = at;

		/// <summary>The plots of the largest and of the smallest values, how each takes its values, and each one's limit lines.</summary>
		public readonly PlotView[] plotViews;
		public readonly PlotView.internal_stress_plot_delegate[] allPlots;
		public readonly limitLinePoints[][] plotLimitViews;

		public PlotViewGroupHelper(string name, PlotView.internal_stress_plot_delegate plotDelegate) : this()
		{
			plotViews = new[] { plot, plot2 };
			allPlots = new[] { plotDelegate, new PlotView.internal_stress_plot_delegate() };
			foreach (var p in allPlots) p.name = name;
			plotLimitViews = plotViews.Select(_ => new[] { new limitLinePoints() }).ToArray();
		}

		/// <summary>The ruler's readout under the plots: the stress where the pointer stands, in the user's unit.</summary>
		public void applyResults(DiagramsView view, double? stress, jalrofen.config.LightweightUserUnitsFacade userUnits, jalrofen.app.number_display_formatting notation)
		{
			var text = stress == null ? null : notation.format(userUnits.displayValue(stress.Value, MeasurementType.Pressure, false)) + " " + userUnits.labelFor(userUnits.stress_force_per_length);
			foreach (var p in plotViews) p.subcaption = text;
		}

		/// <summary>A limit line of a plot: the limit at each row of the plot.</summary>
		internal class limitLinePoints
		{
			public readonly PlotView view = new PlotView();

			public void plotLimitLines(DiagramsView diagrams, Func<Vector, bool> keep, NumericVector limit, jalrofen.config.LightweightUserUnitsFacade userUnits)
			{
				var points = limit == null ? new Vector[0] : Enumerable.Range(0, limit.Length).Select(i => new Vector(i, limit[i].value)).Where(keep).ToArray();
				view.setModel(points.Length < 2 ? null : new ixsavo.model.plots.plot_model { x = new NumericVector(points.Select(p => p.x).ToArray()), y = new NumericVector(points.Select(p => p.y).ToArray()), measurementType = MeasurementType.Pressure }, userUnits, view.state?.notation ?? default);
			}
		}
	}
}

namespace jalrofen.config
{
	partial class LightweightUserUnitsFacade
	{
		/// <summary>The user's unit for stresses.</summary>
		public unit_info stress_force_per_length => unitFor(MeasurementType.Pressure);
	}
}

namespace ixsavo.view.design.shapeeditor
{
	/// <summary>What a shape-editor plot's values measure: stress (force per length squared).</summary>
	enum unit_dimension { force_per_length }

	static class PlotUnits
	{
		/// <summary>The user's unit for the plots' values.</summary>
		public static unit_info unit_info(this jalrofen.config.LightweightUserUnitsFacade units, unit_dimension dimension) => units.stress_force_per_length;
	}
}
