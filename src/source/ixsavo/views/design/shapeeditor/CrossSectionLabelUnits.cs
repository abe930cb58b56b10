using beamer.crosssection.controller;
using jalrofen.numerics;

namespace ixsavo.view.design.shapeeditor
{
	/// <summary>The dimensions a label checks before it writes to the model: the binding's (its value's measurement) and the entered unit's.</summary>
	static class CrossSectionLabelUnits
	{
		extension(CrossSectionModelBinding binding)
		{
			public MeasurementType? unit_dimension => binding.getter?.Invoke().units.measurementType;
		}
		extension(unit_info units)
		{
			public unit_info user_unit => units;
			public MeasurementType? dimension => units.measurementType;
			/// <summary>The unit's label (its display symbol, else its id).</summary>
			public string symbol => units.data?.Display ?? units.nameId;
		}
		/// <summary>Whether a value of the <paramref name="other"/> measurement converts to this one.</summary>
		public static bool canConvert(this MeasurementType? dimension, MeasurementType? other) => dimension == null || dimension == other;
	}
}
