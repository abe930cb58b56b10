namespace jalrofen.numerics;

// The unit kinds the units settings screen names (UnitSettingsView), as the measurement types they stand for here;
// kinds this program does not measure keep their own name and match no unit.
partial struct unit_info
{
	public const string Length = nameof(MeasurementType.Length), Force = nameof(MeasurementType.Force), Pressure = nameof(MeasurementType.Pressure),
		Torque = nameof(MeasurementType.Moment), AreaMoment = nameof(MeasurementType.MomentOfInertia), ForcePerDistance = nameof(MeasurementType.ForcePerLength),
		ForcePerArea = "ForcePerArea", Acceleration = "Acceleration", Angle = "Angle", Decimal = "Decimal", EnergyDensity = "EnergyDensity", Mass = "Mass", Strain = "Strain";
}
