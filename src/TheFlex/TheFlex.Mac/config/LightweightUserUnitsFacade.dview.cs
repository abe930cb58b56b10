using jalrofen.numerics;

namespace jalrofen.config
{
	partial class LightweightUserUnitsFacade
	{
		/// <summary>The units forces and moments are shown in (the design screen reads them).</summary>
		public unit_info forceUnits => unitFor(MeasurementType.Force);
		public unit_info momentUnits => unitFor(MeasurementType.Moment);
	}
}
