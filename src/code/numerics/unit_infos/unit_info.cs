using System;
using System.Runtime.CompilerServices;

namespace jalrofen.numerics;

using Newtonsoft.Json;
using YamlDotNet.Serialization;

struct unit_info
{
	string _nameId;

	public string nameId {
		get => _nameId;
		set {
			_nameId = value;
		}
	}

	[JsonIgnore][YamlIgnore] ITuple _cachedTuple;

	/// <summary>
	/// Matches only on an equal nameId and the same legacyFactors array, which is null for every
	/// unit the built-in unit classes register.
	/// </summary>
	[JsonIgnore][YamlIgnore] public unit_info_data? data => Units.UnitInfoDataByUnit.TryGetValue(this, out var d) ? d : null;

	[JsonIgnore][YamlIgnore] public MeasurementType? measurementType => this.data?.measurementType;

	/// <summary>
	/// Gives none when the unit is unregistered or its family is neither Metric nor Imperial.
	/// </summary>
	[JsonIgnore][YamlIgnore] public UnitSystem system => this.data?.Family switch { UnitFamily.Metric => UnitSystem.Metric, UnitFamily.Imperial => UnitSystem.Imperial, _ => UnitSystem.none };

	/// <summary>
	/// Not part of Equals or the hash, so a hinted copy still finds the same data.
	/// </summary>
	[JsonIgnore][YamlIgnore] public MeasurementType? measurementTypeHint;

	[Obsolete]
	public base_unit[] factors {
		// Set only. The array goes to legacyFactors, which Equals compares by reference.
		set {
			legacyFactors = value;
		}
	}

	[JsonIgnore][YamlIgnore] internal base_unit[] legacyFactors;

	/// <summary>
	/// A null nameId has hash 0.
	/// </summary>
	public static unit_info _null => default;

	/// <summary>The unit of values divided by their plot's range (plot_view_model's paths).</summary>
	public static unit_info NORMALIZED => DimensionlessUnits.Dimensionless.key;

	/// <summary>This unit, marked as standing for values of the measurement type named <paramref name="semantic"/>.</summary>
	public unit_info withTreatment(string semantic)
	{
		var u = this;
		// A name that is no MeasurementType (such as Angle or Strain) clears the hint.
		// Enum.TryParse is case-sensitive here and also accepts numeric strings.
		u.measurementTypeHint = Enum.TryParse(semantic, out MeasurementType t) ? t : (MeasurementType?)null;
		return u;
	}

	public override string ToString() => _nameId;

	/// <summary>The unit's name as the settings screen shows it (its id).</summary>
	public string name => _nameId;

	/// <summary>
	/// Goes through Equals(object), so the other side is boxed.
	/// </summary>
	public static bool operator ==(unit_info a, unit_info b) => a.Equals(b);
	public static bool operator !=(unit_info a, unit_info b) => !a.Equals(b);
	public override bool Equals(object obj) => obj is unit_info o && o._nameId == _nameId && ReferenceEquals(o.legacyFactors, legacyFactors);
	/// <summary>
	/// The hash uses nameId only. Equal units always share it, since Equals needs an equal nameId.
	/// </summary>
	public override int GetHashCode() => _nameId?.GetHashCode() ?? 0;

	// The unit kinds the units settings screen names (UnitSettingsView), as the measurement types they stand for here;
	// kinds this program does not measure keep their own name and match no unit.
	public const string Length = nameof(MeasurementType.Length), Force = nameof(MeasurementType.Force), Pressure = nameof(MeasurementType.Pressure),
		Torque = nameof(MeasurementType.Moment), AreaMoment = nameof(MeasurementType.MomentOfInertia), ForcePerDistance = nameof(MeasurementType.ForcePerLength),
		ForcePerArea = "ForcePerArea", Acceleration = "Acceleration", Angle = "Angle", Decimal = "Decimal", EnergyDensity = "EnergyDensity", Mass = "Mass", Strain = "Strain";
}
