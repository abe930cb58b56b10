using jalrofen.config;
using Newtonsoft.Json;
using System;
using System.Linq;
using YamlDotNet.Serialization;

namespace jalrofen.numerics;

/// <summary>
/// _value is stored in internal units. units and displayUnits only say which units it came in and
/// how to show it.
/// </summary>
struct value_with_units
{
	double _value;
	unit_info _units;

	/// <summary>
	/// If not specified, will be set to the default units for the unit type.
	/// </summary>
	unit_info? _displayUnits;

	public double value {
		get => _value;
		set {
			_value = value;
		}
	}

	public unit_info units {
		get => _units;
		set {
			_units = value;
		}
	}

	public unit_info? displayUnits {
		get => _displayUnits;
		set {
			_displayUnits = value;
		}
	}

	[JsonIgnore]
	[YamlIgnore]
	public unit_info UserUnits => this._displayUnits.Value;

	[JsonIgnore]
	[YamlIgnore]
	public double ValueInUserUnits {
		get {
			// Divides by the display unit's factor: 0.3048 stored, shown in feet (0.3048), gives
			// 1. Throws if the display unit is null or unregistered.
			return this._value/*value is normalized to internal units*/ / _displayUnits.Value.data.Value.ReferenceConversion;
		}
	}
	[JsonIgnore]
	[YamlIgnore]
	public double ValueInDefaultUnits {
		get {
			// Divides by the factor of whichever unit UnitConversions lists first for the type.
			return this._value/*value is normalized to internal units*/ / UnitConversions.unitsByType[_units.measurementType.Value].First().ReferenceConversion;
		}
	}

	public value_with_units(MeasurementType unitType)
	{
		this._value = 0;

		// Value 0, with both units set to the first unit listed for the type.
		this._units = UnitConversions.unitsByType[unitType].First().key;
		this._displayUnits = this._units;
	}

	/// <summary>
	/// The value is converted from the type's first listed unit into internal units before it is
	/// stored.
	/// </summary>
	public value_with_units(double value, MeasurementType unitType) :
		this(
			UnitConversions.toInternalUnits(value, UnitConversions.unitsByType[unitType].First().key),
			units: UnitConversions.unitsByType[unitType].First().key,
			displayUnits: null
		)
	{ }

	public value_with_units(NumericValue value, unit_info units) :
		this(
			value: UnitConversions.toInternalUnits(value.value, units),
			units: units,
			displayUnits: null
		)
	{ }

	public value_with_units(NumericValue value, MeasurementType unitType) :
		this(
			UnitConversions.toInternalUnits(value.value, UnitConversions.unitsByType[unitType].First().key),
			units: UnitConversions.unitsByType[unitType].First().key,
			displayUnits: null
		)
	{ }

	/// <summary>
	/// If not specified, will be set to the default units for the unit type.
	/// </summary>
	[Obsolete]
	public value_with_units(double value, unit_info_data units) :
		this(
			UnitConversions.toInternalUnits(value, units.key),
			units.key,
			null
		)
	{

	}

	public value_with_units(double value, unit_info units) :
		this(
			UnitConversions.toInternalUnits(value, units),
			units,
			null
		)
	{

	}

	/// <summary>
	/// Stores value unchanged; every other constructor converts first and ends here. A null
	/// displayUnits falls back to the first unit of the type, which needs units to be registered.
	/// </summary>
	public value_with_units(double value, unit_info units, unit_info? displayUnits)
	{
		this._value = value;
		this._units = units;
		this._displayUnits = displayUnits ?? UnitConversions.unitsByType[units.data.Value.measurementType.Value].First().key;
	}

	/// <summary>
	/// The value is kept in internal units, with no conversion.
	/// </summary>
	public value_with_units(value_with_units src) : this(src._value, src._units, src._displayUnits) { }

	/// <summary>The type an angle in degrees is kept in (a plain number).</summary>
	public static readonly MeasurementType DEGREE = MeasurementType.Dimensionless;

	/// <summary>
	/// The default struct Equals compares every field, so values in different display units are
	/// unequal.
	/// </summary>
	public static bool operator ==(value_with_units a, value_with_units b) => a.Equals(b);
	public static bool operator !=(value_with_units a, value_with_units b) => !a.Equals(b);

	/// <summary>The difference of two values of a kind (internal units), in the first one's units.</summary>
	public static value_with_units operator -(value_with_units a, value_with_units b) => new value_with_units(a._value - b._value, a._units, a._displayUnits);
	/// <summary>
	/// Scales the internal value and keeps both units.
	/// </summary>
	public static value_with_units operator *(value_with_units a, double f) => new value_with_units(a._value * f, a._units, a._displayUnits);
	/// <summary>
	/// Compares internal values only, and does not check that the kinds match.
	/// </summary>
	public static bool operator <(value_with_units a, value_with_units b) => a._value < b._value;
	public static bool operator >(value_with_units a, value_with_units b) => a._value > b._value;

	/// <summary>The value in internal units.</summary>
	public static explicit operator double(value_with_units v) => v._value;
}
