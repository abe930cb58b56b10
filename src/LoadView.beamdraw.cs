using System;
using jalrofen.numerics;

namespace ixsavo.view.beam.loads
{
	internal abstract partial class LoadView
	{
		/// <summary>Shows the support's reaction (newtons, up positive) from the last calculation on its magnitude label, in the units given,
		/// and its moment reaction (newton-metres; none: 0) on its moment label.</summary>
		public void showReaction(double force, double moment, unit_info? units, unit_info? momentUnits)
		{
			modelValue = new value_with_units(force, ForceUnits.Newton.key, units);
			var count = moment == 0 ? 1 : 2;
			magnitudeLabel = new results_label { modelValue = modelValue, modelValueType = results_label.ModelValueType.FORCE, reactionResultSign = Math.Sign(force), isFirst = true, expectedLabelCount = count, belongsToObjectID = new results_label.object_id { objectid = externalID } };
			momentResultLabel = moment == 0 ? null : new results_label { modelValue = new value_with_units(moment, MomentUnits.NewtonMeter.key, momentUnits), modelValueType = results_label.ModelValueType.MOMENT, reactionResultSign = Math.Sign(moment), isFirst = false, expectedLabelCount = count, belongsToObjectID = new results_label.object_id { objectid = externalID } };
			BoundForceIteration.results = new[] { magnitudeLabel.Value };
			magnitudeLabelController.MarkerValue = modelValue;
			momentLabelController.MarkerValue = momentResultLabel?.modelValue ?? default;
			magnitudeLabelController.hidden = false;
			momentLabelController.hidden = momentResultLabel == null;
			setReadOnlyProperties();
		}
	}
}
