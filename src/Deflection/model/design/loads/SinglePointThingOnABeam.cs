using jalrofen.numerics;

namespace ixsavo.model.design.loads
{
	// A thing on the beam that stands at one position.
	internal interface SinglePointThingOnABeam
	{
		/// <summary>
		/// Where along the beam it stands, with its units kept beside the number.
		/// </summary>
		value_with_units position { get; }
	}
}
