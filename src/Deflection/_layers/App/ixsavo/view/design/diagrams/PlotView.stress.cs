using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.numerics;
using jalrofen.vectors;
using ixsavo.model.plots;
using beamer.common.render;

namespace ixsavo.view.design.diagrams
{
	/// <summary>The stress plots over the section's height (CrossSectionDiagramsResultsController): values by row, strips and redraws.</summary>
	partial class PlotView
	{
		/// <summary>How a group's stress plot takes its values: the plot it draws in, its label style and the conversions of its heights and limits.</summary>
		internal class internal_stress_plot_delegate
		{
			public string name;
			public PlotView view;
			public Func<double, double> factor, limit;

			public internal_stress_plot_delegate Välj(PlotView plot) { view = plot; return this; }

			public PlotView Med(label_settings? labelSetting = null, Func<double, double> set_factor = null, Func<double, double> set_limit = null)
			{
				if (labelSetting != null) view.labelSettings = labelSetting.Value;
				factor = set_factor;
				limit = set_limit;
				return view;
			}
		}

		/// <summary>The plot as a node of the diagrams' layers.</summary>
		public PlotView node => this;

		/// <summary>The values by row: (row, value).</summary>
		public List<Vector> yValues { set { pendingModel = new plot_model { x = new NumericVector(value.Select(v => v.x).ToArray()), y = new NumericVector(value.Select(v => v.y).ToArray()), measurementType = dataMeasurementType }; } }

		plot_model? pendingModel;

		/// <summary>The labelled strips along the plot, (label, (first row, last row)): the first one captions the plot.</summary>
		public (string, Vector)[] stripYValuesAndIndices { set { captionText = value.Length == 0 ? null : value[0].Item1; } }

		/// <summary>Takes the values given since the last redraw and lays the plot out again.</summary>
		public void request_redraw()
		{
			if (pendingModel != null) setModel(pendingModel, renderState?.userUnits, renderState?.notation ?? default);
			pendingModel = null;
			relayout();
		}
	}
}
