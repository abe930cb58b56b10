using System;
using jalrofen.numerics;

namespace ixsavo.view.beam.loads
{
	internal abstract partial class LoadView
	{
		/// <summary>Shows the support's reaction (newtons, up positive) from the last calculation on its magnitude label, in the units given.</summary>
		public void showReaction(double force, unit_info? units)
		{
			modelValue = new value_with_units(force, ForceUnits.Newton.key, units);
			magnitudeLabel = new results_label { modelValue = modelValue, modelValueType = results_label.ModelValueType.FORCE, reactionResultSign = Math.Sign(force), isFirst = true, expectedLabelCount = 1, belongsToObjectID = new results_label.object_id { objectid = externalID } };
			BoundForceIteration.results = new[] { magnitudeLabel.Value };
			magnitudeLabelController.hidden = false;
			setReadOnlyProperties();
		}
	}
}
