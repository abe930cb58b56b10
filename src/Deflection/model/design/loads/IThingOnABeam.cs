using jalrofen.numerics;

namespace ixsavo.model.design.loads
{
	// A load, support or marker placed on the beam.
	internal interface IThingOnABeam
	{
		string id { get; }

		string type { get; }

		// The position its label and drag handle refer to.
		value_with_units displayReferencePosition { get; }

		unit_info rightSideDisplayUnits { get; }
	}
}
